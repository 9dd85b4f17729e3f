/*
 * Request that carries only a token and queries partner contacts, answered with separate company
 * and user lists.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询合作伙伴联系人请求类
    /// </summary>
    public sealed class GetPartnerContactsRequest : ITokenRequest<GetPartnerContactsResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetPartnerContacts";
        }
    }
}
