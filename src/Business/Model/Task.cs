using System;

namespace Norlatro.Com.Model
{
    public sealed class Task
    {
        /// <summary>
        /// 任务号
        /// </summary>
        public int taskid { get; set; }
        
        /// <summary>
        /// 任务编号
        /// </summary>
        public string tid { get; set; }
        
        /// <summary>
        /// 任务日期
        /// </summary>
        public DateTime? taskdate { get; set; }
        
        /// <summary>
        /// 客户ID
        /// </summary>
        public int? cusid { get; set; }
        
        /// <summary>
        /// 客户属性
        /// </summary>
        public byte? cusprop { get; set; }
        
        /// <summary>
        /// 客户联系人
        /// </summary>
        public string cus_rep { get; set; }
        
        /// <summary>
        /// 客户电话
        /// </summary>
        public string cus_tele { get; set; }
       
        /// <summary>
        /// 客户地址
        /// </summary>
        public string cus_address { get; set; }
        
        /// <summary>
        /// 运输公司
        /// </summary>
        public string freight { get; set; }
        
        /// <summary>
        /// 运输电话
        /// </summary>
        public string freight_tele { get; set; }

        /// <summary> 操作员编码
        /// </summary>
        public string opemp { get; set; }
        
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? opdate { get; set; }
        
        /// <summary>
        /// 修改员编码
        /// </summary>
        public string modemp { get; set; }
        
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? moddate { get; set; }
        
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string buyer_name { get; set; }
        
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string buyer_tele { get; set; }
        
        /// <summary>
        /// 要求日期
        /// </summary>
        public DateTime? requiredate { get; set; }

        /// <summary>
        /// 临时1（存放外部订单号）
        /// </summary>
        public string temp1 { get; set; }
        
        /// <summary>
        /// 临时2
        /// </summary>
        public string temp2 { get; set; }
        
        /// <summary>
        /// 临时3
        /// </summary>
        public string temp3 { get; set; }
        
        /// <summary>
        /// 临时4
        /// </summary>
        public string temp4 { get; set; }
        
        /// <summary>
        /// 临时5
        /// </summary>
        public string temp5 { get; set; }

        /// <summary>
        /// 临时6
        /// </summary>
        public string temp6 { get; set; }
        
        /// <summary>
        /// 询价人
        /// </summary>
        public string price_emp { get; set; }
        
        /// <summary>
        /// 最新明细确认人
        /// </summary>
        public string outmx_emp { get; set; }
        
        /// <summary>
        /// 退回原因回复时间
        /// </summary>
        public DateTime? replyrqdate { get; set; }
        
        /// <summary>
        /// 确认人
        /// </summary>
        public string confirmemp { get; set; }
        
        /// <summary>
        /// 确认日期
        /// </summary>
        public DateTime? confirmdate { get; set; }
        
        /// <summary>
        /// 状态
        /// </summary>
        public int? status { get; set; }
        
        /// <summary>
        /// 之前状态
        /// </summary>
        public int? status_ori { get; set; }
        
        /// <summary>
        /// ERP任务编号
        /// </summary>
        public string taskcode { get; set; }
        
        /// <summary>
        /// 出库登记编号
        /// </summary>
        public string outwarecode { get; set; }
        
        /// <summary>
        /// 退回原因回复内容
        /// </summary>
        public string replydscrp { get; set; }
        
        /// <summary>
        /// 退回原因回复时间
        /// </summary>
        public DateTime? replydate { get; set; }
        
        /// <summary>
        /// 客户编码
        /// </summary>
        public string cuscode { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cusname { get; set; }
        
        /// <summary>
        /// 形式状态
        /// </summary>
        public int? fstatus { get; set; }
        
        /// <summary>
        /// excl文件错误1是0否
        /// </summary>
        public int? ifexcelerr { get; set; }
        
        /// <summary>
        /// 是否下载任务
        /// </summary>
        public int? ifdown { get; set; }

        /// <summary>
        /// 返回状态(0=否 1=是)
        /// </summary>
        public int? ifback { get; set; }

        /// <summary>
        /// 操作日志
        /// </summary>
        public string oplog { get; set; }
        
        /// <summary>
        /// ERP任务编号
        /// </summary>
        public string taskrelcode { get; set; }
        
        /// <summary>
        /// 要求中止
        /// </summary>
        public int? requestStop { get; set; }

        /// <summary>
        /// ERP登陆员工编码
        /// </summary>
        public string erpuser { get; set; }
        
        /// <summary>
        /// 退货次数(0=未退货，1=已退货，2=退货后已确认)
        /// </summary>
        public int? returnCnt { get; set; }
        
        /// <summary>
        /// 退货日期
        /// </summary>
        public DateTime? returnDate { get; set; }
        
        /// <summary>
        /// ERP确认员工
        /// </summary>
        public string erpConfirmEmp { get; set; }
        
        /// <summary>
        /// ERP确认日期
        /// </summary>
        public DateTime? erpConfirmDate { get; set; }
        
        /// <summary>
        /// 明细确认员工
        /// </summary>
        public string mxConfirmEmp { get; set; }
        
        /// <summary>
        /// 明细确认日期
        /// </summary>
        public DateTime? mxConfirmDate { get; set; }
        
        /// <summary>
        /// 签收确认员工
        /// </summary>
        public string payConfirmEmp { get; set; }
        
        /// <summary>
        /// 签收确认日期
        /// </summary>
        public DateTime? payConfirmDate { get; set; }
        
        /// <summary>
        /// 明细确认日期
        /// </summary>
        public DateTime? outmx_date { get; set; }
        
        /// <summary>
        /// 退提操作员
        /// </summary>
        public string mxThEmp { get; set; }

        /// <summary>
        /// 提退操作员编码
        /// </summary>
        public string rqdateEmp { get; set; }
        
        /// <summary>
        /// 提退操作时间
        /// </summary>
        public DateTime? rqdateDate { get; set; }
        
        /// <summary>
        /// 入库操作员编码
        /// </summary>
        public string inwareEmp { get; set; }
       
        /// <summary>
        /// 入库操作时间
        /// </summary>
        public DateTime? inwareDate { get; set; }

        /// <summary>
        /// 出库操作员编码
        /// </summary>
        public string outwareEmp { get; set; }
        
        /// <summary>
        /// 出库时间
        /// </summary>
        public DateTime? outwaredate { get; set; }

        /// <summary>
        /// 提退确认员工
        /// </summary>
        public string rqdateConfirmEmp { get; set; }
        
        /// <summary>
        /// 提退确认日期
        /// </summary>
        public DateTime? rqdateConfirmDate { get; set; }
        public decimal price_ls { get; set; }
        public decimal price_jm { get; set; }
    }
}
