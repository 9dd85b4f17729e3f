/*
 * Requests sent order history between timeA and timeZ; the bounds are strings, not DateTime, so
 * this type does not validate their format.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 历史发出的订单请求类
    /// </summary>
    public sealed class GetSaleSendHisRequest : ITokenRequest<GetSaleSendHisResponse>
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
            return "GetSaleSendHis";
        }
    }
}
