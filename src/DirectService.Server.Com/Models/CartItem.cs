namespace DirectService.Server.Com.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// One cart line, as sent in SaveTaskRequest.items. groupmxs holds more CartItem rows, so a
    /// grouped line nests its members, and the nesting has no fixed depth.
    /// </summary>
    public class CartItem
    {
        /// <summary>
        /// 购物车ID (fx_task)
        /// </summary>
        public int? cartitemid { get; set; }
        /// <summary>
        /// This is the same MtrlItem type as TaskMx.mtrlitem. The price and price_ori on this line
        /// are separate from the item's own fields of those names.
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
        public decimal? price { get; set; }
        /// <summary>
        /// 单张原价（未计算累加基价）
        /// </summary>
        public decimal? price_ori { get; set; }
        /// <summary>
        /// 订舱数量
        /// </summary>
        public int? num { get; set; }
        public string mxdscrp { get; set; }
        public string mxdscrp2 { get; set; }
        /// <summary>
        /// 下单数量
        /// </summary>
        public decimal sccorderqty { get; set; } = 0;
        /// <summary>
        /// 未审核提货数量
        /// </summary>
        public decimal notauditnoallocqty { get; set; } = 0;
        public int? inuse { get; set; }
        /// <summary>
        /// 成组商品要货列表
        /// </summary>
        public List<CartItem> groupmxs { get; set; }
        /// <summary>
        /// 成组商品的ID（需要和线上商品表进行对照）
        /// </summary>
        public int? groupid { get; set; }
        /// <summary>
        /// 商品组名
        /// </summary>
        public string groupname { get; set; }
        /// <summary>
        /// 组的cartid
        /// </summary>
        public int? relcartid { get; set; }
        /// <summary>
        /// 要货打印的明细ID
        /// </summary>
        public int printid { get; set; }
    }
}
