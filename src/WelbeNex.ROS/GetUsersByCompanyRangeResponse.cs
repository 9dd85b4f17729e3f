/*
 * Reply to GetUsersByCompanyRangeRequest, adding the users list to the members inherited from
 * LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class GetUsersByCompanyRangeResponse:LJResponse
    {
        /// <summary>
        /// 用户列表
        /// </summary>
        public List<FxUser> users { get; set; }
    }
}
