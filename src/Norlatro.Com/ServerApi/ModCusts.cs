/*
 * Sends a token and a list of Cust records to ModCusts; the response declares no members beyond
 * LJResponse.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class ModCustsRequest : ITokenRequest<ModCustsResponse>
    {
        public String token { get; set; }
        public List<Cust> custs { get; set; }

        public string GetApiName()
        {
            return "ModCusts";
        }
    }

    public sealed class ModCustsResponse : LJResponse
    {
    }
}
