/*
 * Fetches one received purchase order by its string sn, answered with its header and detail rows.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到采购单请求类
    /// </summary>
    public sealed class GetReceBuytaskRequest : ITokenRequest<GetReceBuytaskResponse>
    {
        public string token { get; set; } = null;
        public string sn { get; set; }

        public string GetApiName()
        {
            return "GetReceBuytask";
        }
    }
}
