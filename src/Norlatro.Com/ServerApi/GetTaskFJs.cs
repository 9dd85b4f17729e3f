/*
 * Token and taskid request for GetTaskFJs, returning a list of TaskFJ records in fjs. GetFjData
 * and SaveFJ, which take taskid and printid, move FJ content as byte arrays.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetTaskFJsRequest : ITokenRequest<GetTaskFJsResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "GetTaskFJs";
        }
    }

    public sealed class GetTaskFJsResponse : LJResponse
    {
        public List<TaskFJ> fjs { get; set; }
    }
}
