/*
 * Request that carries only a token and queries partner company records, answered with a list of
 * FxCompany entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询合作伙伴信息请求类
    /// </summary>
    public sealed class GetPartnerCompanysRequest : ITokenRequest<GetPartnerCompanysResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetPartnerCompanys";
        }
    }
}
