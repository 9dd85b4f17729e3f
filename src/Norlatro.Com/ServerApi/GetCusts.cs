/*
 * Token-only request for GetCusts with no filters; its response carries the custs list of Cust
 * records, the same type ModCustsRequest sends.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetCustsRequest : ITokenRequest<GetCustsResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetCusts";
        }
    }

    public sealed class GetCustsResponse : LJResponse
    {
        public List<Cust> custs { get; set; }
    }
}
