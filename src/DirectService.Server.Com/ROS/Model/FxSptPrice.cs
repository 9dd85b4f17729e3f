using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 供应商报价，询价主表
    /// </summary>
    public sealed class FxSptPrice
    {
        /// <summary>
        /// 文件编号:SPJXXXX
        /// </summary>
        public string billcode { get; set; }

        /// <summary>
        /// 日期,可为 NULL
        /// </summary>
        public DateTime? billdate { get; set; }

        /// <summary>
        /// 业务员,可为 NULL
        /// </summary>
        public string inrep { get; set; }

        /// <summary>
        /// 备注,可为 NULL
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 币种,可为 NULL
        /// </summary>
        public string moneyname { get; set; }

        /// <summary>
        /// 录入人,可为 NULL
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// 录入时间,可为 NULL
        /// </summary>
        public DateTime? opdate { get; set; }

        /// <summary>
        /// 确认人,可为 NULL
        /// </summary>
        public string confirmuser { get; set; }

        /// <summary>
        /// 确认时间,可为 NULL
        /// </summary>
        public DateTime? confirmtime { get; set; }

        /// <summary>
        /// 要求送货日期(必填),可为 NULL
        /// </summary>
        public DateTime? requiredate { get; set; }

        /// <summary>
        /// 商家A的消息编号，供商家A修改提示  编号,主键
        /// </summary>
        public Guid SerialNum { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when unset. FxBuyTask notes the same name as 0 for not
        /// complete and 1 for complete.
        /// </summary>
        public int Complete { get; set; }
        public string AddUser { get; set; }
        public DateTime? AddTime { get; set; }
        public DateTime? SendTime { get; set; }
        /// <summary>
        /// ConfirmTime and ConfirmUser differ from confirmtime and confirmuser above only in case.
        /// They are separate properties, and nothing here keeps them equal.
        /// </summary>
        public DateTime? ConfirmTime { get; set; }
        public string ConfirmUser { get; set; }
        public string RelatedCode { get; set; }
        public string comname { get; set; }
        public string simplename { get; set; }
    }

    /// <summary>
    /// Quote detail row. mtrlid, price, qty, qty1 and buydays are noted as possibly NULL but typed
    /// non-nullable, so a NULL cannot be held and unset values read 0. Only the reply and
    /// latest-quote fields are nullable.
    /// </summary>
    public sealed class FxSptPricemx
    {
        /// <summary>
        /// 询价ID 添加SCID仅为了在后台数据库进行筛选 外键（FxSptPrice 主键：BillID）
        /// </summary>
        public int billid { get; set; }

        /// <summary>
        /// 明细ID 主键
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 物料id,可为 NULL
        /// </summary>
        public int mtrlid { get; set; }

        /// <summary>
        /// 物料编码成name备用
        /// </summary>
        public string sptmtrlcode { get; set; }

        /// <summary>
        /// 物料名称,可为 NULL
        /// </summary>
        public string sptmtrlname { get; set; }

        /// <summary>
        /// 规格,可为 NULL
        /// </summary>
        public string sptmtrlmode { get; set; }

        /// <summary>
        /// 单位名称,可为 NULL
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 单价,可为 NULL
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 数量,可为 NULL
        /// </summary>
        public decimal qty { get; set; }

        /// <summary>
        /// 数量,可为 NULL
        /// </summary>
        public decimal qty1 { get; set; }

        /// <summary>
        /// 备注,可为 NULL
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 状态,可为 NULL
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 树种,可为 NULL
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 分类,可为 NULL
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// 加工方式录入,可为 NULL
        /// </summary>
        public string jgdscrp { get; set; }

        /// <summary>
        /// 货款日数,可为 NULL
        /// </summary>
        public decimal buydays { get; set; }

        /// <summary>
        /// 【商家回执】单价,可为 NULL
        /// </summary>
        public decimal? reprice { get; set; }

        /// <summary>
        /// 【商家回执】返利%,可为 NULL
        /// </summary>
        public decimal? rebate { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public decimal? reBuyDays { get; set; }

        /// <summary>
        /// 消息接收时获取
        /// </summary>
        public decimal? latestQuotePrice { get; set; }

        /// <summary>
        /// 消息接收时获取
        /// </summary>
        public decimal? latestQuoteRebate { get; set; }

        /// <summary>
        /// 消息接收时获取
        /// </summary>
        public decimal? latestAcceptPrice { get; set; }

        /// <summary>
        /// 消息接收时获取
        /// </summary>
        public decimal? latestAcceptRebate { get; set; }
        /// <summary>
        /// Same name as sendCusid on FxPacket apart from case. Both are non-nullable Guid.
        /// </summary>
        public Guid SendCusID { get; set; }
        /// <summary>
        /// A plain int here, while receiveRelID on FxPacket is int?, so a missing relation id reads
        /// 0 in this class.
        /// </summary>
        public int ReceiveRelID { get; set; }
    }
}
