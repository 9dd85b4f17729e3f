/*
 * Token and taskid request for GetTaskLog. The response returns the log as one oplog string rather
 * than a list of records.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;

namespace Norlatro.Com
{
    public sealed class GetTaskLogRequest : ITokenRequest<GetTaskLogResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public string GetApiName()
        {
            return "GetTaskLog";
        }
    }

    public sealed class GetTaskLogResponse : LJResponse
    {
        public String oplog { get; set; }
    }
}
