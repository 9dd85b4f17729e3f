/*
 * Request for StopTaskConfirm carrying a token, a taskid and an opemp, the same fields that
 * RqdateConfirm and TaskQuoteConfirm send; the response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class StopTaskConfirmRequest : ITokenRequest<StopTaskConfirmResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String opemp { get; set; }

        public string GetApiName()
        {
            return "StopTaskConfirm";
        }
    }

    public sealed class StopTaskConfirmResponse : LJResponse
    {
    }
}
