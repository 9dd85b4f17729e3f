using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 出仓单主表。
    /// </summary>
    public sealed class FxOutware
    {
        /// <summary>
        /// OutwareCode char(20)
        /// </summary>
        public string outwarecode { get; set; }

        /// <summary>
        /// ConfirmFlag int
        /// </summary>
        public int? flag_bill { get; set; }

        /// <summary>
        /// Part char(16)
        /// </summary>
        public string part { get; set; }

        /// <summary>
        /// SptName nvarchar(30)
        /// </summary>
        public string sptname { get; set; }

        /// <summary>
        /// Rel_Address nvarchar(200)
        /// </summary>
        public string rel_address { get; set; }

        /// <summary>
        /// RelStr_1 nvarchar(255)
        /// </summary>
        public string relstr_1 { get; set; }

        /// <summary>
        /// RelStr_2 nvarchar(255)
        /// </summary>
        public string relstr_2 { get; set; }

        /// <summary>
        /// DAmt double
        /// </summary>
        public decimal damt { get; set; }

        /// <summary>
        /// OtherAmt double
        /// </summary>
        public decimal otheramt { get; set; }

        /// <summary>
        /// OutDate datetime
        /// </summary>
        public DateTime? outdate { get; set; }

        /// <summary>
        /// ViewDate datetime
        /// </summary>
        public DateTime? viewdate { get; set; }

        /// <summary>
        /// OutRep nvarchar(30)
        /// </summary>
        public string outrep { get; set; }

        /// <summary>
        /// UpName nvarchar(50)
        /// </summary>
        public string upname { get; set; }

        /// <summary>
        /// Dscrp nvarchar(500)
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// OpEmp char(8)
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// OpDate datetime
        /// </summary>
        public DateTime? opdate { get; set; }

        /// <summary>
        /// AuditingRep char(8)
        /// </summary>
        public string auditingrep { get; set; }

        /// <summary>
        /// AuditingDate datetime
        /// </summary>
        public DateTime? auditingdate { get; set; }

        /// <summary>
        /// 存储u8的商家A把F消息收走确认，避免同一个商家反复上传影响u8
        /// </summary>
        public string confirmuser { get; set; }

        /// <summary>
        /// Nullable, and paired with confirmuser above: both stay null until the message is
        /// collected and confirmed. In this class damt and otheramt are plain decimal, unlike the
        /// other amounts, so a NULL column cannot be held in them and an unset value reads 0. In
        /// FxOutwaremx, logid is a plain int while fxmtrlid, taskid and printid are int?, so a
        /// detail row always reports some logid, 0 when unset. Fields noted as double columns are
        /// typed decimal, and a double NaN, infinity or value beyond decimal's range has no decimal
        /// form.
        /// </summary>
        public DateTime? confirmtime { get; set; }
    }

    /// <summary>
    /// 出仓单明细。
    /// </summary>
    public sealed class FxOutwaremx
    {
        /// <summary>
        /// FieBRelCode char(20)
        /// </summary>
        public string fiebrelcode { get; set; }

        /// <summary>
        /// MXCode char(20)
        /// </summary>
        public string mxcode { get; set; }

        /// <summary>
        /// MtrlCode char(20)
        /// </summary>
        public string mtrlcode { get; set; }

        /// <summary>
        /// MtrlName nvarchar(50)
        /// </summary>
        public string mtrlname { get; set; }

        /// <summary>
        /// MtrlMode nvarchar(30)
        /// </summary>
        public string mtrlmode { get; set; }

        /// <summary>
        /// Qty double
        /// </summary>
        public decimal? qty { get; set; }

        /// <summary>
        /// Accept_Qty double
        /// </summary>
        public decimal? accept_qty { get; set; }

        /// <summary>
        /// Accepted_Qty double
        /// </summary>
        public decimal? accepted_qty { get; set; }

        /// <summary>
        /// Task_Qty double
        /// </summary>
        public decimal? task_qty { get; set; }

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
        public decimal? taxrate { get; set; }

        /// <summary>
        /// Net_Weight double
        /// </summary>
        public decimal? net_weight { get; set; }

        /// <summary>
        /// GrossWeight double
        /// </summary>
        public decimal? gross_weight { get; set; }

        /// <summary>
        /// Cubage double
        /// </summary>
        public decimal? cubage { get; set; }

        /// <summary>
        /// 物料ID 外键 FxMtrlMx主键mtrlid
        /// </summary>
        public int? fxmtrlid { get; set; }

        /// <summary>
        /// 任务单ID 外键 Fx_Task主键taskid
        /// </summary>
        public int? taskid { get; set; }

        /// <summary>
        /// 任务单明细ID 外键 Fx_TaskMx主键printid
        /// </summary>
        public int? printid { get; set; }

        /// <summary>
        /// 物流清单ID 外键 Fx_Packet主键LogID
        /// </summary>
        public int logid { get; set; }

        /// <summary>
        /// 物流跟随计划，上下游共享，有修改站位修改
        /// </summary>
        public decimal? consignedqty { get; set; }
    }
}
