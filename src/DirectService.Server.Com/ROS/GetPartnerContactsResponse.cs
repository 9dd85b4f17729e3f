/*
 * Response with two independent lists, the partner companies and their FxUser contacts; the type
 * itself does not link a user to a company.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询合作伙伴联系人返回类
    /// </summary>
    public sealed class GetPartnerContactsResponse : LJResponse
    {
        public List<FxCompany> Companies { get; set; }
        public List<FxUser> Users { get; set; }
    }
}
