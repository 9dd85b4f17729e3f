/*
 * Sends the buy task chosen by its int taskid; the response adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class SendBuytaskRequest : ITokenRequest<SendBuytaskResponse>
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
        /// 采购任务单ID
        /// </summary>
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "SendBuytask";
        }
    }

    /// <summary>
    /// Empty response; the result is carried only by the base class.
    /// </summary>
    public sealed class SendBuytaskResponse : LJResponse
    { 
    }
}
