/*
 * Response with one page of FxQuote headers and totalPages, which a caller can use for further
 * paging.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取报价返回类
    /// </summary>
    public sealed class GetQuoteResponse : LJResponse
    {
        public int totalPages { get; set; }
        public List<FxQuote> list { get; set; }
    }
}
