namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// amt is a non-nullable decimal, so an empty amount reads as 0 here, while itemtype stays
    /// null.
    /// </summary>
    public sealed class FxSaletaskItemMx
    {
        /// <summary>
        /// 任务单ID
        /// </summary>
        public int taskid { get; set; }

        /// <summary>
        /// 明细ID
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 商品编码 TIP：排除冲突商品编码 物料类型-》库存管理
        /// </summary>
        public string itemcode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string itemname { get; set; }

        /// <summary>
        /// 类型(为空)
        /// </summary>
        public string itemtype { get; set; }

        /// <summary>
        /// 金额(为空)
        /// </summary>
        public decimal amt { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string mxdscrp { get; set; }
    }
}
