/*
 * One page of FxSptPrice headers, plus totalPages, which a caller can compare with the pageNum it
 * sent to tell whether more pages remain.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取ERP采购价格范围RESPONSE类
    /// </summary>
    public sealed class GetErpSptPriceChangeResponse : LJResponse
    {
        public int totalPages { get; set; }
        public List<FxSptPrice> list { get; set; }

        public GetErpSptPriceChangeResponse()
        {
        }
    }
}
