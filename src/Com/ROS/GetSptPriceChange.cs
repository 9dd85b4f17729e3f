/*
 * Asks for a paged, filtered list of FxSptPriceChange records and gets it back with a total page
 * count.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetSptPriceChangeRequest : ITokenRequest<GetSptPriceChangeResponse>
    {
        public string token
        {
            get;
            set;
        }
        //每页记录数
        public int pageSize { get; set; }
        //分页索引
        public int pageNum { get; set; }
        //单据类型：1.采购订单  2.加工外发 3 销售订单
        public int billtype { get; set; }
        /// <summary>
        /// The date bounds are plain strings with no format or order check, so a dateA later than
        /// dateZ is not caught here.
        /// </summary>
        public string dateA { get; set; }
        public string dateZ { get; set; }
        public string likeStr { get; set; }

        public string GetApiName()
        {
            return "GetSptPriceChange";
        }
    }

    /// <summary>
    /// The page count is named totalPages here but AllPages in GetSptMtrlResponse, so paging code
    /// cannot read both through one property name.
    /// </summary>
    public sealed class GetSptPriceChangeResponse : LJResponse
    {
        public List<DirectService.Server.Com.ROS.Model.FxSptPriceChange> sptpricechanges { get; set; }
        // 总页数
        public int totalPages { get; set; }
    }
}
