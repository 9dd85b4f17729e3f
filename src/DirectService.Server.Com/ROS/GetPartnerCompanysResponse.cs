/*
 * Response that returns the partner companies as FxCompany entries in Companys.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询合作伙伴信息返回类
    /// </summary>
    public sealed class GetPartnerCompanysResponse : LJResponse
    {
        public List<FxCompany> Companys { get; set; }
    }
}
