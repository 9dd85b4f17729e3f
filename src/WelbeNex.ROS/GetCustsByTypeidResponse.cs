/*
 * Reply to GetCustsByTypeidRequest, adding a list of FxCompany entries to the members inherited
 * from LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class GetCustsByTypeidResponse:LJResponse
    {
        /// <summary>
        /// 客户列表
        /// </summary>
        public List<FxCompany> custList { get; set; }
    }
}
