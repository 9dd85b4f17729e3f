/*
 * Int-keyed counterpart of GetWrkgrpJdByTaskcode. Here taskid selects the task, and the response
 * returns only the jds list, without detail rows.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetWrkgrpJdByTaskidRequest : ITokenRequest<GetWrkgrpJdByTaskidResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0 when not set; nothing here rejects it.
        /// </summary>
        public int taskid
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "GetWrkgrpJdByTaskid";
        }

    }

    public sealed class GetWrkgrpJdByTaskidResponse : LJResponse
    {
        /// <summary>
        /// 销售任务--工单--进度
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxWrkgrpJd> jds { get; set; }
    }
}
