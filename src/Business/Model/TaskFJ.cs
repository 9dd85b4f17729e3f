namespace Norlatro.Com.Model
{
    public sealed class TaskFJ
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int? taskid { get; set; }
        
        /// <summary>
        /// 印刷ID
        /// </summary>
        public int? printid { get; set; }

        /// <summary>
        /// 扩展编码
        /// </summary>
        public string mxcode { get; set; }

        /// <summary>
        /// 零售单价
        /// </summary>
        public decimal? price_ls { get; set; }

        /// <summary>
        /// 报价单价
        /// </summary>
        public decimal? price_jm { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string mtrltype { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string fjname { get; set; }

        /// <summary>
        /// 文件数据
        /// </summary>
        public byte[] fjdata { get; set; }

        /// <summary>
        /// 文件内容
        /// </summary>
        public string fjdscrp { get; set; }

        /// <summary>
        /// 物料ID
        /// </summary>
        public int? mtrlid { get; set; }
        
        /// <summary>
        /// 是否下载
        /// </summary>
        public int? ifdown { get; set; }
    }
}
