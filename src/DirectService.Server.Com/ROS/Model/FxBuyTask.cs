using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 申购计划单实体类 FiebBuy_Task。
    /// </summary>
    public sealed class FxBuyTask
    {
        /// <summary>
        /// TaskCode nvarchar(50)
        /// </summary>
        public string taskcode { get; set; }

        /// <summary>
        /// ConfirmFlag int
        /// </summary>
        public int? status { get; set; }

        /// <summary>
        /// OpEmp char(8)
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// ModEmp char(8)
        /// </summary>
        public string modemp { get; set; }

        /// <summary>
        /// ModDate datetime
        /// </summary>
        public DateTime? moddate { get; set; }

        /// <summary>
        /// Permit_emp char(8)
        /// </summary>
        public string permit_emp { get; set; }

        /// <summary>
        /// Permit_date datetime
        /// </summary>
        public DateTime? permit_date { get; set; }

        /// <summary>
        /// Dscrp nvarchar(500)
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// OpDate datetime
        /// </summary>
        public DateTime? opdate { get; set; }

        /// <summary>
        /// Train nvarchar(256)
        /// </summary>
        public string train { get; set; }

        /// <summary>
        /// BillAmt double
        /// </summary>
        public decimal? billamt { get; set; }

        /// <summary>
        /// MRate double
        /// </summary>
        public decimal? mrate { get; set; }

        /// <summary>
        /// BankTypeName nvarchar(50)
        /// </summary>
        public string banktypename { get; set; }

        /// <summary>
        /// MoneyName nvarchar(50)
        /// </summary>
        public string moneyname { get; set; }

        /// <summary>
        /// dscrp2 nvarchar(500)
        /// </summary>
        public string dscrp2 { get; set; }

        /// <summary>
        /// RequireDate datetime
        /// </summary>
        public DateTime? requiredate { get; set; }

        /// <summary>
        /// 打包状态，参考任务单
        /// </summary>
        public int? packetStatus { get; set; }

        /// <summary>
        /// 存储u8的商家A把F消息收走确认，避免同一个商家反复上传影响u8
        /// </summary>
        public string confirmuser { get; set; }

        /// <summary>
        /// Nullable, and paired with confirmuser above: both stay null until the message is taken
        /// and confirmed. Several amount fields here are noted as double columns but typed
        /// decimal?. A double NaN, infinity or value beyond decimal's range has no decimal form.
        /// </summary>
        public DateTime? confirmtime { get; set; }

        /// <summary>
        /// 委托单位公司ID 外键（Fx_Company 主键：cusID）
        /// </summary>
        public string cuscode { get; set; }

        /// <summary>
        /// The company name has no column note. simplename through freight_tele are each noted as
        /// possibly NULL, so callers must allow null for every one of them.
        /// </summary>
        public string comname { get; set; }

        /// <summary>
        /// 简称,可为 NULL
        /// </summary>
        public string simplename { get; set; }

        /// <summary>
        /// 地址,可为 NULL
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 类型 TIP：Typeid＝1 业务关系 code,可为 NULL
        /// </summary>
        public string custype { get; set; }

        /// <summary>
        /// 电话,可为 NULL
        /// </summary>
        public string tele { get; set; }

        /// <summary>
        /// 运输责任业务员,可为 NULL
        /// </summary>
        public string freight { get; set; }

        /// <summary>
        /// 运输责任电话,可为 NULL
        /// </summary>
        public string freight_tele { get; set; }
        /// <summary>
        /// 0未完成1已完成
        /// </summary>
        public int Complete { get; set; }
    }

    /// <summary>
    /// 申购计划单明细实体类 FiebBuy_TaskMx。
    /// </summary>
    public sealed class FxBuyTaskMx
    {
        /// <summary>
        /// PrintId int
        /// </summary>
        public int? printid { get; set; }

        /// <summary>
        /// MtrlName nvarchar(50)
        /// </summary>
        public string mtrlname { get; set; }

        /// <summary>
        /// MtrlCode char(20)
        /// </summary>
        public string mtrlcode { get; set; }

        /// <summary>
        /// MtrlMode nvarchar(30)
        /// </summary>
        public string mtrlmode { get; set; }

        /// <summary>
        /// Qty double
        /// </summary>
        public decimal? uqty { get; set; }

        /// <summary>
        /// Unit nvarchar(10)
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// EnPrice double
        /// </summary>
        public decimal? enprice { get; set; }

        /// <summary>
        /// Rebate double
        /// </summary>
        public decimal? rebate { get; set; }

        /// <summary>
        /// TaxRate double
        /// </summary>
        public decimal? tax { get; set; }

        /// <summary>
        /// RequireDate datetime
        /// </summary>
        public DateTime? requiredate { get; set; }

        /// <summary>
        /// status nvarchar(4000)
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// woodcode nvarchar(4000)
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// pcode nvarchar(4000)
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// mxdscrp nvarchar(500)
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// mtrlcuscode, mtrlid, plancode and price have no column notes. status in this detail
        /// class is a string (nvarchar), while status on FxBuyTask is int?, so the two cannot be
        /// compared directly.
        /// </summary>
        public string mtrlcuscode { get; set; }

        /// <summary>
        /// Nullable, so a row without a material id stays null. fxmtrlid at the bottom is a plain
        /// int and reads 0 when not set, which cannot be told apart from an id of 0.
        /// </summary>
        public int? mtrlid { get; set; }

        /// <summary>
        /// A plain string with the same name as plancode on FxBuyTaskRqdate. Nothing in these
        /// classes ties the two values together.
        /// </summary>
        public string plancode { get; set; }

        /// <summary>
        /// Separate from enprice above. Both are decimal?, so a missing price stays null and must
        /// not be read as zero in totals.
        /// </summary>
        public decimal? price { get; set; }

        /// <summary>
        /// 临时表 关联明细id
        /// </summary>
        public int fxmtrlid { get; set; }
    }

    /// <summary>
    /// FiebBuy_TaskRqdate 要求交货期，ERP供应商接单提示用添加至PriceRp
    /// </summary>
    public sealed class FxBuyTaskRqdate
    {
        /// <summary>
        /// SerialNum
        /// </summary>
        public Guid serialnum { get; set; }

        /// <summary>
        /// SCID
        /// </summary>
        public int? scid { get; set; }

        /// <summary>
        /// TaskID
        /// </summary>
        public int? taskid { get; set; }

        /// <summary>
        /// TaskCode
        /// </summary>
        public string taskcode { get; set; }

        /// <summary>
        /// PrintID
        /// </summary>
        public int? printid { get; set; }

        /// <summary>
        /// MtrlID
        /// </summary>
        public int? mtrlid { get; set; }

        /// <summary>
        /// MtrlCode
        /// </summary>
        public string mtrlcode { get; set; }

        /// <summary>
        /// MtrlName
        /// </summary>
        public string mtrlname { get; set; }

        /// <summary>
        /// MtrlMode
        /// </summary>
        public string mtrlmode { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// WoodCode
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// PCode
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// Qty
        /// </summary>
        public decimal? qty { get; set; }

        /// <summary>
        /// Qty_Consigned
        /// </summary>
        public decimal? qty_consigned { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// mxDscrp
        /// </summary>
        public string mxdscrp { get; set; }

        /// <summary>
        /// plancode
        /// </summary>
        public string plancode { get; set; }

        /// <summary>
        /// RqDate_ori 原始日期
        /// </summary>
        public DateTime? rqdate_ori { get; set; }

        /// <summary>
        /// RqDate_Expect：商家时间
        /// </summary>
        public DateTime? rqdate_expect { get; set; }

        /// <summary>
        /// RqDate_Re：修改日期
        /// </summary>
        public DateTime? rqdate_re { get; set; }

        /// <summary>
        /// DealFlag 标志位
        /// </summary>
        public int? dealflag { get; set; }

        /// <summary>
        /// Reason
        /// </summary>
        public string reason { get; set; }

        /// <summary>
        /// sptmtrlname（用于商家接收后回复时修改）
        /// </summary>
        public string sptmtrlname { get; set; }

        /// <summary>
        /// sptmtrlcode（用于商家接收后回复时修改）
        /// </summary>
        public string sptmtrlcode { get; set; }

        /// <summary>
        /// sptmtrlmode
        /// </summary>
        public string sptmtrlmode { get; set; }

        /// <summary>
        /// reflag
        /// </summary>
        public int? reflag { get; set; }

        /// <summary>
        /// reason_re
        /// </summary>
        public string reason_re { get; set; }

        /// <summary>
        /// TitleID
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// myTaskid
        /// </summary>
        public int? mytaskid { get; set; }

        /// <summary>
        /// myPrintid
        /// </summary>
        public int? myprintid { get; set; }

        /// <summary>
        /// AddUser
        /// </summary>
        public string AddUser { get; set; }

        /// <summary>
        /// AddTime
        /// </summary>
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// Summary
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Postscript
        /// </summary>
        public string Postscript { get; set; }

        /// <summary>
        /// Remark
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// ifmatch has no column note. Being int?, an absent value is null and stays distinct from
        /// 0.
        /// </summary>
        public int? ifmatch { get; set; }
        /// <summary>
        /// A string kept next to the Guid serialnum at the top of the class. serialnum is
        /// non-nullable, so it always holds some Guid. serialnumstr may be null or any text, and
        /// nothing here keeps the two in step.
        /// </summary>
        public string serialnumstr { get; set; }
    }
}
