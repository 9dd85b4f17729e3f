namespace DirectService.Server.Com.Models
{
    using System;

    /// <summary>
    /// One task line. price and qty are non-nullable and read 0 when unset. cus_receiveqty, outQty
    /// and stopQty start at 0 explicitly, and requiredate starts at null.
    /// </summary>
    public sealed class TaskMx
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskid { get; set; }
        /// <summary>
        /// 打印后的明细ID
        /// </summary>
        public int printid { get; set; }
        /// <summary>
        /// This is the same MtrlItem type as CartItem.mtrlitem, so a cart line's item can be placed
        /// here without conversion.
        /// </summary>
        public MtrlItem mtrlitem { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 木材等级
        /// </summary>
        public string woodcode { get; set; }
        /// <summary>
        /// 信息码
        /// </summary>
        public string pcode { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 明细描述
        /// </summary>
        public string dscrp { get; set; }
        /// <summary>
        /// 客户收货数量
        /// </summary>
        public decimal cus_receiveqty { get; set; } = 0;
        /// <summary>
        /// 发货账期
        /// </summary>
        public decimal outQty { get; set; } = 0;
        /// <summary>
        /// 断码数
        /// </summary>
        public decimal stopQty { get; set; } = 0;
        /// <summary>
        /// 断码操作时间
        /// </summary>
        public DateTime? stopDate { get; set; }
        /// <summary>
        /// 断码操作人
        /// </summary>
        public string stopEmp { get; set; }
        /// <summary>
        /// 断码原因
        /// </summary>
        public string stopReason { get; set; }
        /// <summary>
        /// 要用日期
        /// </summary>
        public DateTime? requiredate { get; set; } = null;
    }
}
