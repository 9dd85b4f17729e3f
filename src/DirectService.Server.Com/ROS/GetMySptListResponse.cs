/*
 * Response that returns the supplier companies as FxCompany entries in the lower-case property
 * list.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得合作供应商列表返回类
    /// </summary>
    public sealed class GetMySptListResponse : LJResponse
    {
        public List<FxCompany> list { get; set; }
    }
}
