namespace DirectService.Server.Com.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Task header sent as SaveTaskRequest.taskinfo. Unset defaults are billtype 0, readFlag 1 and
    /// opLog an empty string. logOpdate is non-nullable, so it defaults to DateTime.MinValue.
    /// opdate is a string while taskdate and logOpdate are dates, so it is not parsed here.
    /// </summary>
    public sealed class TaskInfo
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int? taskid { get; set; }
        /// <summary>
        /// 青红包标识
        /// </summary>
        public string tid { get; set; }
        /// <summary>
        /// 收货人：
        /// </summary>
        public string cus_rep { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string cus_tele { get; set; }
        /// <summary>
        /// 供方地址
        /// </summary>
        public string cus_address { get; set; }
        /// <summary>
        /// 供方地址
        /// </summary>
        public string freight { get; set; }
        /// <summary>
        /// 司机电话
        /// </summary>
        public string freight_tele { get; set; }
        public string temp1 { get; set; }
        public string temp2 { get; set; }
        /// <summary>
        /// 自提业务员
        /// </summary>
        public string temp3 { get; set; }
        /// <summary>
        /// 自提业务员电话
        /// </summary>
        public string temp4 { get; set; }
        public string temp5 { get; set; }
        public string temp6 { get; set; }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime? taskdate { get; set; }
        /// <summary>
        /// 最后操作人
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public string opdate { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public int? status { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? totalamt { get; set; }

        public string mxinfo { get; set; }
        /// <summary>
        /// 杂费
        /// </summary>
        public decimal? addCost { get; set; }
        /// <summary>
        /// The task's lines. TaskMx.taskid is a non-nullable int, so a header with a null taskid
        /// needs a value before that id can be copied into its lines.
        /// </summary>
        public List<TaskMx> mxes { get; set; }

        /// <summary>
        /// 要用日期
        /// </summary>
        public DateTime? requiredate { get; set; }

        /// <summary>
        /// ERP单据号
        /// </summary>
        public string taskcode { get; set; }

        /// <summary>
        /// ERP要货状态
        /// </summary>
        public int? erpstatus { get; set; }
        /// <summary>
        /// 单据类型
        /// 0订货；1寄发
        /// </summary>
        public int billtype { get; set; } = 0;
        /// <summary>
        /// 提审清单是否已阅
        /// </summary>
        public int readFlag { get; set; } = 1;

        /// <summary>
        /// 操作日志
        /// </summary>
        public string opLog { get; set; } = "";
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime logOpdate { get; set; }
    }
}
