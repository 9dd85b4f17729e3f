/*
 * A record of auto-properties with no logic. taskid, the two company ids, status, fstatus,
 * taskdate and opdate are non-nullable. moddate, requiredate, replyrqdate, replydate and
 * confirmdate are DateTime?. Many names match AddTaskRequest: tid, cus_rep, cus_tele, cus_address,
 * freight, freight_tele, buyer_name, buyer_tele, requiredate and temp1 to temp6.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxSaletask
    {
        public int taskid { get; set; }
        public string tid { get; set; }
        /// <summary>
        /// taskdate and opdate are non-nullable, so a record built without them reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime taskdate { get; set; }
        public int sptcomid { get; set; }
        public int cuscomid { get; set; }
        public string cus_rep { get; set; }
        public string cus_tele { get; set; }
        public string cus_address { get; set; }
        public string freight { get; set; }
        public string freight_tele { get; set; }
        public string opemp { get; set; }
        public DateTime opdate { get; set; }
        public string modemp { get; set; }
        public DateTime? moddate { get; set; }
        /// <summary>
        /// 采购人员
        /// </summary>
        public string buyer_name { get; set; }
        public string buyer_tele { get; set; }
        public DateTime? requiredate { get; set; }
        /// <summary>
        /// temp1 to temp6 are six plain string slots with no meaning defined here; AddTaskRequest
        /// carries the same six names.
        /// </summary>
        public string temp1 { get; set; }
        public string temp2 { get; set; }
        public string temp3 { get; set; }
        public string temp4 { get; set; }
        public string temp5 { get; set; }
        public string temp6 { get; set; }
        public string price_emp { get; set; }
        public DateTime? replyrqdate { get; set; }
        public string replydscrp { get; set; }
        public DateTime? replydate { get; set; }
        public string confirmemp { get; set; }
        public DateTime? confirmdate { get; set; }
        /// <summary>
        /// 单据状态 0=预下单,1=待处理, 2=市场部已经确认需求日,3=业务确认删减明细,4=供应商以报价，5=财务一审，6=财务二审,7=已打印送货单，8=已发货，r=审核未通过
        /// </summary>
        public int status { get; set; }
        public string taskcode { get; set; }
        /// <summary>
        /// 销售出库单号
        /// </summary>
        public string outwarecode { get; set; }
        /// <summary>
        /// 单据中止状态0=正常单据，1=中止未经业务员确认，2=中止已经业务员确认，r=未通过
        /// </summary>
        public int fstatus { get; set; }
        /// <summary>
        /// addCost is a non-nullable decimal and reads 0 when unset; opLog below is a single string
        /// that this type never appends to.
        /// </summary>
        public decimal addCost { get; set; }
        public string opLog { get; set; }
        public string relcode { get; set; }
        public string comname { get; set; }
    }
}
