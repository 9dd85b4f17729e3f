/*
 * Request for the detail rows of one ERP purchase-price range, chosen by its sn, and answered by
 * GetErpSptPriceChangeMxResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取ERP采购价格范围明细请求类
    /// </summary>
    public sealed class GetErpSptPriceChangeMxRequest : ITokenRequest<GetErpSptPriceChangeMxResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetErpSptPriceChangeMx";
        }
    }
}
