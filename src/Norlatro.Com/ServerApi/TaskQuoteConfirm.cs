/*
 * Request for TaskQuoteConfirm carrying a token, a taskid and an opemp string; the response adds
 * nothing beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class TaskQuoteConfirmRequest : ITokenRequest<TaskQuoteConfirmResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String opemp { get; set; }

        public string GetApiName()
        {
            return "TaskQuoteConfirm";
        }
    }

    public sealed class TaskQuoteConfirmResponse : LJResponse
    {
    }
}
