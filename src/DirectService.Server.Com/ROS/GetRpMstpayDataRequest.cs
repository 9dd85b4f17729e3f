/*
 * Requests the report for one payment document, identified by its string sn, and receives it as
 * raw bytes.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得付款单报表请求类
    /// </summary>
    public sealed class GetRpMstpayDataRequest : ITokenRequest<GetRpMstpayDataResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetRpMstpayData";
        }
    }
}
