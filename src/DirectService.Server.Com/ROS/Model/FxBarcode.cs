using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 条码，Fx_Barcode。
    /// </summary>
    public sealed class FxBarcode
    {
        /// <summary>
        /// 任务单ID 外键（Fx_Task 主键：taskId）
        /// </summary>
        public int taskid { get; set; }

        /// <summary>
        /// 任务单号
        /// </summary>
        public string fiebrelcode { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get; set; }

        /// <summary>
        /// 出仓单编号（部分任务单号没有系统单，只有出仓单号）
        /// </summary>
        public string outwarecode { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string mtrlcode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string mtrlname { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string mtrlmode { get; set; }

        /// <summary>
        /// TIP：Typeid＝18 材料属性 对应查询表  ''abbr1'' ,''abbr2'' ="
        /// 579|首级,580|市级,581|一般,582|不符合"  - 状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 树种编码
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 分类编码
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }

        /// <summary>
        /// 带数量
        /// </summary>
        public decimal packqty { get; set; }

        /// <summary>
        /// 出库日期
        /// </summary>
        public DateTime outwaredate { get; set; }

        /// <summary>
        /// 运输责任业务员
        /// </summary>
        public string freight_emp { get; set; }

        /// <summary>
        /// 运输责任电话
        /// </summary>
        public string freight_phone { get; set; }
    }
}
