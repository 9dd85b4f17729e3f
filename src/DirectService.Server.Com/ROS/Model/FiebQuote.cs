using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// Header row of a quote, keyed by the Guid serialnum. Most columns are nullable, so an unset
    /// value reads as null rather than 0. Complete is a plain int, so a new instance starts at 0,
    /// which its comment gives as "not complete"; flag is a separate nullable 0/1 field.
    /// </summary>
    public sealed class FiebQuote
    {
        /// <summary>
        /// ID 主键
        /// </summary>
        public Guid serialnum { get; set; }
        /// <summary>
        /// 工序
        /// </summary>
        public int? scid { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int? quoteid { get; set; }
        /// <summary>
        /// 任务单号
        /// </summary>
        public string quotecode { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public int? cusid { get; set; }
        /// <summary>
        /// 日期,可为 NULL
        /// </summary>
        public DateTime? quotedate { get; set; }
        /// <summary>
        /// 销售经理,可为 NULL
        /// </summary>
        public string assign_emp { get; set; }
        /// <summary>
        /// 业务员,可为 NULL
        /// </summary>
        public string relcode { get; set; }
        /// <summary>
        /// 备注,可为 NULL
        /// </summary>
        public string dscrp { get; set; }
        /// <summary>
        /// 录入员,可为 NULL
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 录入时间,可为 NULL
        /// </summary>
        public DateTime? opdate { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string moneyname { get; set; }
        /// <summary>
        /// 标志位 0进行中1已完成
        /// </summary>
        public int? flag { get; set; }
        /// <summary>
        /// 关联 申购单号【锁定修改】
        /// </summary>
        public string fiebrelcode { get; set; }
        /// <summary>
        /// 确认时间,可为 NULL
        /// </summary>
        public DateTime? ConfirmTime { get; set; }
        /// <summary>
        /// 确认人,可为 NULL
        /// </summary>
        public string ConfirmUser { get; set; }
        /// <summary>
        /// 委托单位  公司编码
        /// </summary>
        public string comname { get; set; }
        /// <summary>
        /// 0未完成1已完成
        /// </summary>
        public int Complete { get; set; }
    }

    /// <summary>
    /// One product line of a quote; it carries the same scid and quoteid fields as FiebQuote. Every
    /// number is a nullable decimal, so a null price or qty has to be handled apart from 0.
    /// oriPrice is a separate column from price, so changing price leaves oriPrice as it was.
    /// </summary>
    public sealed class FiebQuoteMx
    {
        /// <summary>
        /// ID 主键
        /// </summary>
        public Guid serialnum { get; set; }
        /// <summary>
        /// 工序（不可修改）
        /// </summary>
        public int? scid { get; set; }
        /// <summary>
        /// 任务ID（不可修改）
        /// </summary>
        public int? quoteid { get; set; }
        /// <summary>
        /// 物料ID 外键（Fx_Mtrldef 主键：mtrlID）
        /// </summary>
        public int? printid { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public int? mtrlid { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string mtrlcode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string mtrlname { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string mtrlmode { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 报价
        /// </summary>
        public decimal? price { get; set; }
        /// <summary>
        /// 返利%,可为 NULL
        /// </summary>
        public decimal? rebate { get; set; }
        /// <summary>
        /// 数量（物流）
        /// </summary>
        public decimal? qty { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? qty1 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string mxdscrp { get; set; }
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
        /// 间隔天数,可为 NULL
        /// </summary>
        public decimal? reBuyDays { get; set; }
        /// <summary>
        /// 完成日期,可为 NULL
        /// </summary>
        public DateTime? perfinishdate { get; set; }
        /// <summary>
        /// 原始报价,可为 NULL
        /// </summary>
        public decimal? oriPrice { get; set; }
        /// <summary>
        /// Nullable, so an unset date arrives as null rather than as a default DateTime.
        /// </summary>
        public DateTime? requiredate { get; set; }
        /// <summary>
        /// A separate column from reBuyDays; this class does not derive either one from the other.
        /// </summary>
        public decimal? buydays { get; set; }
    }
}
