/*
 * A header record of auto-properties with no logic. quoteid is a plain int, while both company ids
 * are int?. Every DateTime member is nullable, so each can be null until it is filled.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxQuote
    {
        public int quoteid { get; set; }
        public string quotecode { get; set; }
        public int? sptcomid { get; set; }
        /// <summary>
        /// sptcomid and cuscomid are int?, so a quote can exist with either company unset, unlike
        /// FxSaletask where both are plain ints.
        /// </summary>
        public int? cuscomid { get; set; }
        /// <summary>
        /// 投单业务员
        /// </summary>
        public string assign_emp { get; set; }
        /// <summary>
        /// 报价单号
        /// </summary>
        public string relcode { get; set; }
        public string dscrp { get; set; }
        public string opemp { get; set; }
        public DateTime? opdate { get; set; }
        public string modemp { get; set; }
        public DateTime? moddate { get; set; }
        public string auditemp { get; set; }
        public DateTime? auditdate { get; set; }
        /// <summary>
        /// 流程状态1=已下单，2=完成
        /// </summary>
        public int? flag { get; set; }
        public string moneyname { get; set; }
        public string sendemp { get; set; }
        public DateTime? senddate { get; set; }
        public string fiebrelcode { get; set; }
        public string cussccode { get; set; }
        /// <summary>
        /// 类型,0=供应商报价,1=客户报价,2=客户禁采单,3=客户金蝶报价,4=客户意向单
        /// </summary>
        public int billtype { get; set; }
        public DateTime? requiredate { get; set; }
        public string simplename { get; set; }
        public string comname { get; set; }
    }
}
