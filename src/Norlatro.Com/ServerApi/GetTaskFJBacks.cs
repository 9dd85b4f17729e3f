/*
 * Token and taskid request for GetTaskFJBacks. The response returns only the fjbacks list, the
 * same TaskFJBack list that GetTaskDetailResponse also includes.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;

namespace Norlatro.Com
{
    public sealed class GetTaskFJBacksRequest : ITokenRequest<GetTaskFJBacksResponse>
    {
        public string token { get; set; }
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "GetTaskFJBacks";
        }
    }

    public sealed class GetTaskFJBacksResponse: LJResponse
    {
        public List<TaskFJBack> fjbacks { get; set; }
    }
}
