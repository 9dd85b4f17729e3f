/*
 * Carries a rejection of a buy task identified by its string tid, with the acting employee and a
 * reason; the response has no fields of its own.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// Keys the task by a string tid rather than the int taskid used by SendBuytask, so callers
    /// must supply the matching identifier.
    /// </summary>
    public sealed class RejectBuytaskRequest : ITokenRequest<RejectBuytaskResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 采购任务单号 tid
        /// </summary>
        public string tid { get; set; }
        /// <summary>
        /// 操作职员cusid
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 驳回原因
        /// </summary>
        public string reason { get; set; }

        public string GetApiName()
        {
            return "RejectBuytask";
        }
    }

    public sealed class RejectBuytaskResponse : LJResponse
    { 
    }
}
