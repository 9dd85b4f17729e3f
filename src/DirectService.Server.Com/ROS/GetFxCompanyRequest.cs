/*
 * Request that carries only a token and asks for the company record returned in
 * GetFxCompanyResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得公司信息请求类
    /// </summary>
    public sealed class GetFxCompanyRequest : ITokenRequest<GetFxCompanyResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetFxCompany";
        }
    }
}
