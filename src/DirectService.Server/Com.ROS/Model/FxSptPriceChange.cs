/*
 * A header record with no logic. cuscomid is a plain int while sptcomid is int?. Every DateTime
 * member is nullable.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxSptPriceChange
    {
        public int billid { get; set; }
        public string billcode { get; set; }
        public DateTime? billdate { get; set; }
        public int cuscomid { get; set; }
        public int? sptcomid { get; set; }
        public string dscrp { get; set; }
        /// <summary>
        /// flag is a plain int here, whereas FxQuote.flag is int?, so an unset flag reads 0.
        /// </summary>
        public int flag { get; set; }
        public string auditemp { get; set; }
        public DateTime? auditdate { get; set; }
        public DateTime? opdate { get; set; }
        public string opemp { get; set; }
        public DateTime? moddate { get; set; }
        public string modemp { get; set; }
        public string inrep { get; set; }
        /// <summary>
        /// 类型,0=供应商报价,1=客户报价,2=客户禁采单,3=客户金蝶报价
        /// </summary>
        public int billtype { get; set; }
        public string senduser { get; set; }
        public DateTime? sendtime { get; set; }
        /// <summary>
        /// sendcnt is a plain int count and is 0 on a new instance.
        /// </summary>
        public int sendcnt { get; set; }
        public string sptname { get; set; }
    }
}
