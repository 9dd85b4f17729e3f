/*
 * Request that carries only a token and fetches the cooperating supplier companies, answered by
 * GetMySptListResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得合作供应商列表请求类
    /// </summary>
    public sealed class GetMySptListRequest : ITokenRequest<GetMySptListResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetMySptList";
        }
    }
}
