/*
 * Sends a token and a list of Mtrltype records, the type GetMtrltypes returns, to ResetMtrltypes;
 * the response adds no members.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class ResetMtrltypesRequest : ITokenRequest<ResetMtrltypesResponse>
    {
        public String token { get; set; }
        public List<Mtrltype> mtrltypes { get; set; }

        public string GetApiName()
        {
            return "ResetMtrltypes";
        }
    }

    public sealed class ResetMtrltypesResponse : LJResponse
    {
    }
}
