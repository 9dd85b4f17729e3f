namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 特价报价公司明细,Fx_CusPriceListMx
    /// </summary>
    public sealed class FxCusPricelistMx
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 公司报价明细
        /// </summary>
        public int relcusid { get; set; }

        /// <summary>
        /// ERP：FiebPreferentialprice_LJ里面 printid(细项ID)
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 报价单ID
        /// </summary>
        public int pricelistid { get; set; }

        /// <summary>
        /// 促销返利%,默认为 ((0))
        /// </summary>
        public decimal rebate { get; set; }

        /// <summary>
        /// 特殊单位不参与返利算法 为 0参与 1不参与,默认为 ((0))
        /// </summary>
        public int norebate { get; set; }
    }
}
