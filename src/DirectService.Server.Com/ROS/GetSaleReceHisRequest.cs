/*
 * Requests received order history between timeA and timeZ; both are plain strings rather than
 * DateTime, so their format is only shown by example and is not checked here.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 收到的历史订单请求类
    /// </summary>
    public sealed class GetSaleReceHisRequest : ITokenRequest<GetSaleReceHisResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// 2018-08-01
        /// </summary>
        public string timeA { get; set; }
        /// <summary>
        /// 2018-08-01
        /// </summary>
        public string timeZ { get; set; }

        public string GetApiName()
        {
            return "GetSaleReceHis";
        }
    }
}
