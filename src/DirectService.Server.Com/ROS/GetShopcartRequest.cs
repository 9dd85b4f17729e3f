/*
 * Internal request that carries only a token, visible only inside its assembly, and fetches
 * FxShopcart entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得报价单请求类
    /// </summary>
    internal sealed class GetShopcartRequest : ITokenRequest<GetShopcartResponse>
    {
        public string token { get; set; } = null;
        
        public string GetApiName()
        {
            return "GetShopcart";
        }
    }
}
