/*
 * Requests the users tied to a company id through the GetUsersByCompanyRange call, answered with a
 * list of FxUser entries.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS.Model;
using DirectService.Server.Com.ROS;

namespace WelbeNex.ROS
{
    public sealed class GetUsersByCompanyRangeRequest: ITokenRequest<GetUsersByCompanyRangeResponse>

    {
        #region ILJRequest 成员

        /// <summary>
        /// Constant call name; comid holds 0 when not set, since it is a non-nullable int.
        /// </summary>
        public string GetApiName()
        {
            return "GetUsersByCompanyRange";
        }

        #endregion

        /// <summary>
        /// 权限令牌
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 公司id
        /// </summary>
        public int comid { get; set; }
    }
}
