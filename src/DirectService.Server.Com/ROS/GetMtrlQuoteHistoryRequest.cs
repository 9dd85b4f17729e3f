/*
 * Requests the past quote lines for the material fxmtrlid, optionally narrowed to one customer.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某物料历史报价请求类
    /// </summary>
    public sealed class GetMtrlQuoteHistoryRequest : ITokenRequest<GetMtrlQuoteHistoryResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// The -1 value for cuscomid has to be set explicitly, because an unset int is 0.
        /// </summary>
        public int fxmtrlid { get; set; }
        /// <summary>
        /// 要查看额客户ID
        /// 若为 -1，则表示不限客户
        /// </summary>
        public int cuscomid { get; set; }

        public string GetApiName()
        {
            return "GetMtrlQuoteHistory";
        }
    }
}
