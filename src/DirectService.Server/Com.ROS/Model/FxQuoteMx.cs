/*
 * A line-item record with no logic. Beside its per-line price, quantity and status fields, it also
 * carries members named as on FxQuote: quotecode, assign_emp, opemp, opdate, modemp, moddate,
 * auditemp, auditdate, flag, sendemp, senddate, fiebrelcode and billtype. Some shared members
 * differ in nullability from FxQuote, so copying between the two needs care.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxQuoteMx
    {
        /// <summary>
        /// quoteid is int? here but int on FxQuote; copying from FxQuote works directly, while
        /// copying back needs .Value or a default.
        /// </summary>
        public int? quoteid { get; set; }
        public int? printid { get; set; }
        public int? fxmtrlid { get; set; }
        /// <summary>
        /// sumprice and sumprice_1 are independent decimal? members, and nothing here derives one
        /// from the other.
        /// </summary>
        public decimal? sumprice { get; set; }
        public decimal? sumprice_1 { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
        public decimal? rebate { get; set; }
        public decimal? qty { get; set; }
        public decimal? qty1 { get; set; }
        public string unit { get; set; }
        public string mxdscrp { get; set; }
        public string mxdscrp2 { get; set; }
        public decimal? taxrate { get; set; }
        public DateTime? perfinishdate { get; set; }
        public DateTime? requiredate { get; set; }
        public decimal? reBuyDays { get; set; }
        public string jgdscrp { get; set; }
        public decimal? buydays { get; set; }
        /// <summary>
        /// mtrlid through pcodetype are non-nullable ints with the same names as on FxMtrldef, so
        /// an unset value reads 0 rather than null.
        /// </summary>
        public int mtrlid { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public int statusflag { get; set; }
        public int statustype { get; set; }
        public int woodcodeflag { get; set; }
        public int woodcodetype { get; set; }
        public int pcodeflag { get; set; }
        public int pcodetype { get; set; }
        /// <summary>
        /// These four keep the names and decimal? type of the matching members on FxMtrldef.
        /// </summary>
        public decimal? latestQuotePrice { get; set; }
        public decimal? latestQuoteRebate { get; set; }
        public decimal? latestAcceptPrice { get; set; }
        public decimal? latestAcceptRebate { get; set; }
        public string quotecode { get; set; }
        public string assign_emp { get; set; }
        public string opemp { get; set; }
        public DateTime? opdate { get; set; }
        public string modemp { get; set; }
        public DateTime? moddate { get; set; }
        public string auditemp { get; set; }
        public DateTime? auditdate { get; set; }
        /// <summary>
        /// flag is int here but int? on FxQuote; assigning from FxQuote.flag needs something like
        /// GetValueOrDefault(), which turns null into 0.
        /// </summary>
        public int flag { get; set; }
        public string sendemp { get; set; }
        public DateTime? senddate { get; set; }
        public string fiebrelcode { get; set; }
        public int billtype { get; set; }
    }
}
