namespace Norlatro.Com.Model
{
    public sealed class TaskFJBack
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string fjname { get;set;}

        /// <summary>
        /// 文件数据
        /// </summary>
        public byte[] fjdata { get;set;}

        /// <summary>
        /// 文件内容
        /// </summary>
        public string fjdscrp { get;set;}
        
        /// <summary>
        /// 任务ID
        /// </summary>
        public int? taskid { get; set; }
        
        /// <summary>
        /// 印刷ID
        /// </summary>
        public int? printid { get; set; }

        /// <summary>
        /// 报价带回标志(0=否 1=是)
        /// </summary>
        public int? withprice { get; set; }
    }
}
