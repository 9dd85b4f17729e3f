using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 工艺文件夹，Fx_SaletaskFj
    /// </summary>
    public sealed class FxSaletaskFj
    {
        /// <summary>
        /// 任务单ID [外键（Fx_SaletaskBase 主键：taskId）]
        /// </summary>
        public int taskid { get; set; }

        /// <summary>
        /// 文件夹明细ID [自动编号，不能为空，不能重复]
        /// </summary>
        public int fjprintid { get; set; }

        /// <summary>
        /// 对应任务单明细ID(用于对应 任务单产品的文件夹)
        /// </summary>
        public int mxprintid { get; set; }

        /// <summary>
        /// 类型 2正面 1背面J  3边缘E 4其他
        /// </summary>
        public int fjType { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime opdate { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// 文件md5
        /// </summary>
        public string filemd5 { get; set; }
    }
}
