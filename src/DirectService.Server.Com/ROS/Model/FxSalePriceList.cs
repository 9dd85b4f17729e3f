using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 特价报价主表
    /// </summary>
    public sealed class FxSalePriceList
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 报价单ID
        /// </summary>
        public int pricelistid { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string listname { get; set; }

        /// <summary>
        /// 缺省标识
        /// </summary>
        public int dftflag { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public int flag { get; set; }

        /// <summary>
        /// 月份
        /// </summary>
        public DateTime? workdate { get; set; }
    }
}
