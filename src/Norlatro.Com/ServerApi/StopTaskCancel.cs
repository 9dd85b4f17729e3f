/*
 * Request for StopTaskCancel carrying a token, taskid, opemp and reason. It has the fields of
 * StopTaskConfirmRequest plus reason, and its response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class StopTaskCancelRequest : ITokenRequest<StopTaskCancelResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String opemp { get; set; }
        public String reason { get; set; }

        public string GetApiName()
        {
            return "StopTaskCancel";
        }
    }

    public sealed class StopTaskCancelResponse : LJResponse
    {
    }
}
