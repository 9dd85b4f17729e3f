/*
 * Token-only request for GetMtrltypes. The response returns the mtrltypes list, which uses the
 * same Mtrltype type that ResetMtrltypesRequest sends.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetMtrltypesRequest : ITokenRequest<GetMtrltypesResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetMtrltypes";
        }
    }

    public sealed class GetMtrltypesResponse : LJResponse
    {
        public List<Mtrltype> mtrltypes { get; set; }
    }
}
