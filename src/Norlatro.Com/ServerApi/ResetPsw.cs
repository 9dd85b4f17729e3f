/*
 * Request for ResetPsw carrying only a token and a userid, with no new password field; the
 * response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class ResetPswRequest : ITokenRequest<ResetPswResponse>
    {
        public String token { get; set; }
        public int userid { get; set; }

        public string GetApiName()
        {
            return "ResetPsw";
        }
    }

    public sealed class ResetPswResponse : LJResponse
    {
    }
}
