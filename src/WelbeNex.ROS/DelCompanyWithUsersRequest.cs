/*
 * Carries the DelCompanyWithUsers call: a token plus a list of FxUser entries and a list of
 * FxCompany entries, typed so that its reply is a DelCompanyWithUsersResponse.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using System;
using System.Collections.Generic;

namespace WelbeNex.ROS
{
    /// <summary>
    /// 取消可以查看指定公司单据的用户，但是不包含被授权公司的单据
    /// </summary>
    public sealed class DelCompanyWithUsersRequest :ITokenRequest<DelCompanyWithUsersResponse>
    {

        #region ILJRequest 成员
        /// <summary>
        /// The returned name is a fixed literal and does not depend on either list being set, empty
        /// or null.
        /// </summary>
        public String GetApiName()
        {
            return "DelCompanyWithUsers";
        }
        #endregion

        /// <summary>
        /// 权限令牌
        /// </summary>
        public String token { get; set; }
        /// <summary>
        /// 用户列表
        /// </summary>
        public List<FxUser> userList { get; set; }
        /// <summary>
        /// 公司列表
        /// </summary>
        public List<FxCompany> comList { get; set; }
    }
}
