/*
 * Response that returns the partner's FxUser records in users, which is null until filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询某合作方所有用户返回类
    /// </summary>
    public sealed class GetPartnerUsersByRelidResponse : LJResponse
    {
        public List<FxUser> users { get; set; }
    }
}
