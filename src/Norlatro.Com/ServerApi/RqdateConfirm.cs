/*
 * Request for RqdateConfirm carrying a token, a taskid and an opemp string; the response adds
 * nothing beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class RqdateConfirmRequest : ITokenRequest<RqdateConfirmResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String opemp { get; set; }

        public string GetApiName()
        {
            return "RqdateConfirm";
        }
    }

    public sealed class RqdateConfirmResponse : LJResponse
    {
    }
}
