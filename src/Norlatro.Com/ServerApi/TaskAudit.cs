/*
 * Request for TaskAudit carrying only a token and a taskid, without an opemp field; the response
 * adds no members.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class TaskAuditRequest : ITokenRequest<TaskAuditResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "TaskAudit";
        }
    }

    public sealed class TaskAuditResponse : LJResponse
    {
    }
}
