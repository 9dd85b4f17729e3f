/*
 * Request for RequestStopTask carrying a token, a taskid and a reason string, with an empty
 * response. StopTaskConfirm and StopTaskCancel also take a taskid.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class RequestStopTaskRequest : ITokenRequest<RequestStopTaskResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String reason { get; set; }

        public string GetApiName()
        {
            return "RequestStopTask";
        }
    }

    public sealed class RequestStopTaskResponse : LJResponse
    {

    }
}
