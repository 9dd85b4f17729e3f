using System;

namespace Norlatro.Com.Model
{
    public sealed class TaskOrderWkp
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
        /// 工序ID
        /// </summary>
        public int? wrkgrpid { get; set; }
        
        /// <summary>
        /// 原工序ID
        /// </summary>
        public int? owrkgrpid { get; set; }
        
        /// <summary>
        /// 工序编码
        /// </summary>
        public string wkpname { get; set; }

        /// <summary>
        /// 工序类别
        /// </summary>
        public int? workgroupid { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? begindate { get; set; }

        /// <summary>
        /// 要求日期
        /// </summary>
        public DateTime? requiredate { get; set; }
        
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal? orderqty { get; set; }
        
        /// <summary>
        /// 安排数量
        /// </summary>
        public decimal? taskqty { get; set; }
        
        /// <summary>
        /// 完成数量
        /// </summary>
        public decimal? finishqty { get; set; }
    
        /// <summary>
        /// 中断数量
        /// </summary>
        public decimal? stopqty { get; set; }

        /// <summary>
        /// 入库数量
        /// </summary>
        public decimal? acceptqty { get; set; }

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
        /// 工序名称
        /// </summary>
        public string wrkgrpname { get; set; }
        
        /// <summary>
        /// 原工序名称
        /// </summary>
        public string owrkgrpname { get; set; }
        
        /// <summary>
        /// 工序类别名称
        /// </summary>
        public string workgroupname { get; set; }
        
    }
}
