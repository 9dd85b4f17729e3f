/*
 * Fetches the detail lines of one quote, identified by the int quoteid, and returns them as
 * FxQuoteMx rows.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取报价明细请求类
    /// </summary>
    public sealed class GetQuoteMxRequest : ITokenRequest<GetQuoteMxResponse>
    {
        public string token { get; set; } = null;
        public int quoteid { get; set; }

        public string GetApiName()
        {
            return "GetQuoteMx";
        }
    }
}
