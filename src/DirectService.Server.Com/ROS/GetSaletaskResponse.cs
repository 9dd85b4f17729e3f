/*
 * Response with one page of FxSaletask records and totalPages, answering the paged,
 * status-filtered GetSaletaskRequest.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得采购单列表返回类
    /// </summary>
    public sealed class GetSaletaskResponse : LJResponse
    {
        public List<FxSaletask> saletasks { get; set; }
        public int totalPages { get; set; }
    }
}
