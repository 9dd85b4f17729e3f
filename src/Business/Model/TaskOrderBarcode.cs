namespace Norlatro.Com.Model
{
    public sealed class TaskOrderBarcode
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int? taskid { get; set; }
        
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get; set; }
        
        /// <summary>
        /// 入库标志(0=未入库 1=已入库 2=已退货)
        /// </summary>
        public int? inflag { get; set; }
        
        /// <summary>
        /// 出库标志(0=未出库 1=已出库 2=已退货)
        /// </summary>
        public int? outflag { get; set; }
        
        /// <summary>
        /// 车缝段标志(0=否1=是)
        /// </summary>
        public int? cmgflag { get; set; }
        
        /// <summary>
        /// 上机段标志(0=否 1=是)
        /// </summary>
        public int? sjflag { get; set; }
        
        /// <summary>
        /// 主订单编码
        /// </summary>
        public string ordercode { get; set; }
        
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
        /// 包装量
        /// </summary>
        public decimal? packqty { get; set; }
        
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? qty { get; set; }
        
        /// <summary>
        /// 是否外箱印刷(0=否 1=是)
        /// </summary>
        public int? ifpban { get; set; }
    }
}
