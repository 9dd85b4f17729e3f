using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// There are three sold-quantity fields (saleqty, SaleNum and saleqty1, the last taken from an
    /// attached table). They are independent, and this class neither totals them nor checks them
    /// against LimitNum. begindate and enddate are nullable, so an open range arrives as null. The
    /// int and decimal fields read 0 when unset, which puts flag at the bottom of its 0–10 range.
    /// </summary>
    public sealed class FxPriceOrder
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public int poid { get; set; }

        /// <summary>
        /// 价格单编码
        /// </summary>
        public string pocode { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? begindate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? enddate { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public int mtrlid { get; set; }

        /// <summary>
        /// 产品类别 TIP:typeID=10
        /// </summary>
        public int mtrltypeid { get; set; }

        /// <summary>
        /// 卡片加工方式
        /// </summary>
        public string mtrlsectype { get; set; }

        /// <summary>
        /// 尺寸范围
        /// </summary>
        public string zxmtrlmode { get; set; }

        /// <summary>
        /// 卡片规格(仅正面专用)
        /// </summary>
        public string usermtrlmode { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int cusid { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string cusareastr { get; set; }

        /// <summary>
        /// 表达式
        /// </summary>
        public string poexpr { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int inuse { get; set; }

        /// <summary>
        /// 顺序号
        /// </summary>
        public int orderint { get; set; }

        /// <summary>
        /// 优先级 0--10
        /// </summary>
        public int flag { get; set; }

        /// <summary>
        /// 已销售数量
        /// </summary>
        public decimal saleqty { get; set; }

        /// <summary>
        /// 限额
        /// </summary>
        public decimal LimitNum { get; set; }

        /// <summary>
        /// 已销售数量
        /// </summary>
        public decimal SaleNum { get; set; }

        /// <summary>
        /// 从附表得到的已销售
        /// </summary>
        public decimal saleqty1 { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 树种
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// 是否允许状态相似匹配
        /// </summary>
        public int ifusestatus { get; set; }

        /// <summary>
        /// 是否允许木种模糊匹配
        /// </summary>
        public int ifusewoodcode { get; set; }

        /// <summary>
        /// 是否允许分类模糊匹配
        /// </summary>
        public int ifusepcode { get; set; }

        /// <summary>
        /// 特殊批次
        /// </summary>
        public int secflag { get; set; }

        /// <summary>
        /// 全款预约
        /// </summary>
        public int kind { get; set; }
    }
}
