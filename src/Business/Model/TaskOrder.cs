namespace Norlatro.Com.Model
{
    public sealed class TaskOrder
    {
        /// <summary>
        /// 任务号
        /// </summary>
        public int? taskid { get; set; }
        
        /// <summary>
        /// 订单ID
        /// </summary>
        public int? orderid { get; set; }
        
        /// <summary>
        /// 生产卡ID
        /// </summary>
        public int? scid { get; set; }
        
        /// <summary>
        /// 订单编号
        /// </summary>
        public string ordercode { get; set; }
        
        /// <summary>
        /// 父级订单号
        /// </summary>
        public string pordercode { get; set; }
        
        /// <summary>
        /// 状态(0=未生产 1=生产中 2=自存2=已完成)
        /// </summary>
        public int? status { get; set; }
        
        /// <summary>
        /// 物料编码
        /// </summary>
        public string mtrlcode { get; set; }
        
        /// <summary>
        /// 物料名称
        /// </summary>
        public string mtrlname { get; set; }
        
        /// <summary>
        /// 物料规格
        /// </summary>
        public string mtrlmode { get; set; }
        
        /// <summary>
        /// 是否包装物料(0=否 1=是)
        /// </summary>
        public int? ifpack { get; set; }
        
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal? orderqty { get; set; }
        
        /// <summary>
        /// 累计完成数量
        /// </summary>
        public decimal? acmpqty { get; set; }
        
        /// <summary>
        /// 是否生产包装箱(0=否 1=是)
        /// </summary>
        public int? ifpban { get; set; }
        
        /// <summary>
        /// 是否生产外箱(0=否 1=是)
        /// </summary>
        public int? ifupban { get; set; }

        /// <summary>
        /// 是否生产质检单(0=否 1=是)
        /// </summary>
        public int? ifqiban { get; set; }
        
        /// <summary>
        /// 可计数物料code（供play使用，仅在ws返回信息时使用）
        /// </summary>
        public string ordermtrlcode { get; set; }
        
        /// <summary>
        /// 可计数物料名称
        /// </summary>
        public string ordermtrlname { get; set; }
        
        /// <summary>
        /// 上级物料code（供play使用，仅在ws返回信息时使用）
        /// </summary>
        public string upmtrlcode { get; set; }
        
        /// <summary>
        /// 上级物料名称
        /// </summary>
        public string upmtrlname { get; set; }
    }
}
