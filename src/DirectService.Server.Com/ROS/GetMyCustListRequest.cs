/*
 * Request that carries only a token and fetches the list of cooperating customer companies,
 * answered with FxCompany entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得合作客户列表请求类
    /// </summary>
    public sealed class GetMyCustListRequest : ITokenRequest<GetMyCustListResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetMyCustList";
        }
    }
}
