/*
 * Fetches one received purchase-price change document by its string sn, answered by
 * GetReceSptPriceResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到采购价格修改单请求类
    /// </summary>
    public sealed class GetReceSptPriceRequest : ITokenRequest<GetReceSptPriceResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetReceSptPrice";
        }
    }
}
