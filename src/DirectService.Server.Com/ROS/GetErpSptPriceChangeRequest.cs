/*
 * Paged search for ERP purchase-price ranges, bounded by dates and narrowed by a text filter, and
 * answered by GetErpSptPriceChangeResponse.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取ERP采购价格范围请求类
    /// </summary>
    public sealed class GetErpSptPriceChangeRequest : ITokenRequest<GetErpSptPriceChangeResponse>
    {
        public string token { get; set; } = null;
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        /// <summary>
        /// dateA and dateZ are non-nullable DateTime values, so an unset bound is sent as
        /// DateTime.MinValue, not as null.
        /// </summary>
        public DateTime dateA { get; set; }
        public DateTime dateZ { get; set; }
        public string likeStr { get; set; }

        public string GetApiName()
        {
            return "GetErpSptPriceChange";
        }
    }
}
