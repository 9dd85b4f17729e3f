namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// itemvalue is the total amount and is stored as given; this class has no unit-price field it
    /// could be rebuilt from. calcType and ifdft list different numbers in their comments, for
    /// example card number is 2 under calcType and 3 under ifdft, so their values cannot be
    /// swapped. calcType reads 0 when empty.
    /// </summary>
    public sealed class FxSaletaskPriceItemmx
    {
        /// <summary>
        /// 任务单ID
        /// </summary>
        public int taskid { get; set; }

        /// <summary>
        /// 打印用ID
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 写入键值 ERP：定制费编码
        /// </summary>
        public int pid { get; set; }

        /// <summary>
        /// 是否单个产品中的部分(itemcode 来自 printid = -1 的产品附属费用项目 3-卡号 4-打印次数 5-内容修改 6-资料费)
        /// </summary>
        public int ifdft { get; set; }

        /// <summary>
        /// 计算方式(为空) 2-1卡号  3-1打印次数 4-1内容修改 5-资料费
        /// </summary>
        public int calcType { get; set; }

        /// <summary>
        /// 引用数值[修改名称] (为空)
        /// </summary>
        public string p1 { get; set; }

        /// <summary>
        /// 引用数值[修改单位] (为空)
        /// </summary>
        public string p2 { get; set; }

        /// <summary>
        /// 引用数值[修改原因] (为空)
        /// </summary>
        public string p3 { get; set; }

        /// <summary>
        /// 参与计算数量
        /// </summary>
        public decimal qty { get; set; }

        /// <summary>
        /// 金额合价
        /// </summary>
        public decimal itemvalue { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 汇率
        /// </summary>
        public decimal rate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 价格备注
        /// </summary>
        public string priceDscrp { get; set; }

        /// <summary>
        /// 定价方式
        /// </summary>
        public string method { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string itemcode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string itemname { get; set; }

        /// <summary>
        /// 子项目名称
        /// </summary>
        public string subitemname { get; set; }
    }
}
