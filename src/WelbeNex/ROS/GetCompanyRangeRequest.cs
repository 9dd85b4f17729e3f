/*
 * Requests a company list for one userid through the GetCompanyRange call; the reply returns
 * FxCompany entries. userid is a non-nullable int, so it is 0 if unset.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS.Model;
using DirectService.Server.Com.ROS;

namespace WelbeNex.ROS
{
    public sealed class GetCompanyRangeRequest:ITokenRequest<GetCompanyRangeResponse>
    {
        #region ILJRequest 成员

        public string GetApiName()
        {
            return "GetCompanyRange";
        }

        #endregion

        /// <summary>
        /// 用户id
        /// </summary>
        public int userid { get; set; }
        /// <summary>
        /// 权限令牌
        /// </summary>
        public string token { get; set; }
    }
}
