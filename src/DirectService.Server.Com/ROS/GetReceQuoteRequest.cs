/*
 * Fetches one received quote by its string sn, answered with the quote, its lines and an IfMatch
 * value.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到报价单请求类
    /// </summary>
    public sealed class GetReceQuoteRequest : ITokenRequest<GetReceQuoteResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetReceQuote";
        }
    }
}
