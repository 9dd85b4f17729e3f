/*
 * Response with one page of FxMtrlwarePropel stock rows, plus totalPages for paging through the
 * rest.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得供应商库存物料返回类
    /// </summary>
    public sealed class GetMtrlwarePropelResponse : LJResponse
    {
        public List<FxMtrlwarePropel> List { get; set; }
        public int totalPages { get; set; }
    }
}
