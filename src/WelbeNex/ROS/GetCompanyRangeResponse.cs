/*
 * Reply to GetCompanyRangeRequest, adding a companies list of FxCompany to the LJResponse members.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class GetCompanyRangeResponse:LJResponse
    {
        /// <summary>
        /// 授权公司列表
        /// </summary>
        public List<FxCompany> companies { get; set; }
    }
}
