/*
 * Response that returns the customer companies as FxCompany entries in List, which is null until
 * filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得合作客户列表返回类
    /// </summary>
    public sealed class GetMyCustListResponse : LJResponse
    {
        public List<FxCompany> List { get; set; }
    }
}
