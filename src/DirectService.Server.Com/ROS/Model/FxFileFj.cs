using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// Every id is a nullable int, but fjType is a plain int that reads 0 when unset. Both fileData
    /// and base64 can hold the file contents, and nothing here keeps them in step. fileName holds
    /// the full path, while displayName is the name shown.
    /// </summary>
    public sealed class FxFileFj
    {
        /// <summary>
        /// ERP:跨系统获取的fileId
        /// </summary>
        public int? fileid { get; set; }

        /// <summary>
        /// ERP:本系统获取的唯一标识
        /// </summary>
        public int? comid { get; set; }

        /// <summary>
        /// erp唯一标识（未来使用）
        /// </summary>
        public int? fileid_erp { get; set; }

        /// <summary>
        /// erp 明细关联ID（未来使用）
        /// </summary>
        public int? relid_erp { get; set; }

        /// <summary>
        /// erp 分类ID
        /// </summary>
        public int? classid_erp { get; set; }

        /// <summary>
        /// 单据类型 1 物料 2 生产任务单 3 报价 4 特价申请
        /// </summary>
        public int? billtype { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string displayName { get; set; }

        /// <summary>
        /// 绝对路径
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? opdate { get; set; }

        /// <summary>
        /// 图片 
        /// </summary>
        public byte[] fileData { get; set; }

        /// <summary>
        /// 文件md5,可为 NULL
        /// </summary>
        public string filemd5 { get; set; }

        /// <summary>
        /// 文件base64
        /// </summary>
        public string base64 { get; set; }

        /// <summary>
        /// 文件附表ID
        /// </summary>
        public int? fjprintid { get; set; }

        /// <summary>
        /// fjType
        /// </summary>
        public int fjType { get; set; }
    }
}
