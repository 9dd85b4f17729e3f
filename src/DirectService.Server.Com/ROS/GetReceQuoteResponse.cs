/*
 * Response with the FiebQuote header, its FiebQuoteMx lines and the int IfMatch, whose values this
 * type does not define.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到报价单返回类
    /// </summary>
    public sealed class GetReceQuoteResponse : LJResponse
    {
        public FiebQuote Quote { get; set; }
        public List<FiebQuoteMx> QuoteMxs { get; set; }
        public int IfMatch { get; set; }
    }
}
