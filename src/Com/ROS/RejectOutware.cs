/*
 * Sends a rejection keyed by sn, with the reason carried in postscript; the response adds no
 * fields to LJResponse.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class RejectOutwareRequest : ITokenRequest<RejectOutwareResponse>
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
        /// 销售任务单号SN(通知的单号)
        /// </summary>
        public string sn { get; set; }
        /// <summary>
        ///  驳回原因
        /// </summary>
        public string postscript { get; set; }

        public string GetApiName()
        {
            return "RejectOutware";
        }
    }

    /// <summary>
    /// Empty response; success or failure can come only from LJResponse.
    /// </summary>
    public sealed class RejectOutwareResponse : LJResponse
    { 
    }
}
