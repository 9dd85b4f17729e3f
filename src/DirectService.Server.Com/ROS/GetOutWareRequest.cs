/*
 * Fetches one outbound shipment document by its string sn, answered with the header and its detail
 * rows.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得单笔出货单请求类
    /// </summary>
    public sealed class GetOutWareRequest : ITokenRequest<GetOutWareResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetOutWare";
        }
    }
}
