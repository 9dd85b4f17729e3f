/*
 * Sends a token and a list of integer logids to ReadCdLog; the response adds nothing beyond
 * LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class ReadCdLogRequest : ITokenRequest<ReadCdLogResponse>
    {
        public String token { get; set; }
        public List<int> logids { get; set; }
        public string GetApiName()
        {
            return "ReadCdLog";
        }
    }

    public sealed class ReadCdLogResponse : LJResponse
    {
    }
}
