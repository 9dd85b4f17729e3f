namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// price and rebate are plain values, while pricestr and rebatestr hold formulas as text; this
    /// class does not evaluate those strings. saleqty and saleqty1 are separate running totals. The
    /// non-nullable numbers read 0 when a column is unset.
    /// </summary>
    public sealed class FxSalePriceMx
    {
        /// <summary>
        /// 关联编号 TIP：任务单，报价单，特价报价单等等
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 报价单ID
        /// </summary>
        public int pricelistid { get; set; }

        /// <summary>
        /// 物料ID TIP：排除冲突物料
        /// </summary>
        public int mtrlid { get; set; }

        /// <summary>
        /// 报价 0.00【默认】
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 分类编码
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// 树种编码
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 返利%,
        /// </summary>
        public decimal rebate { get; set; }

        /// <summary>
        /// 算式
        /// </summary>
        public string pricestr { get; set; }

        /// <summary>
        /// 算式
        /// </summary>
        public string rebatestr { get; set; }

        /// <summary>
        /// 已销售数量，系统累加
        /// </summary>
        public decimal saleqty { get; set; }

        /// <summary>
        /// 已销售数量，系统累加
        /// </summary>
        public decimal saleqty1 { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        public int flag { get; set; }

        /// <summary>
        /// 特殊批次
        /// </summary>
        public int secflag { get; set; }
    }
}
