
/*
 * A flat record made only of auto-properties, so nothing is checked or computed here and callers
 * fill and read the values directly. Every int and decimal member is non-nullable and reads 0 when
 * unset. The four latest* members are the only nullable value types, so only they can report that
 * no value exists. Strings such as mtrlcode and unit read null until assigned.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxMtrldef
    {
        public int fxmtrlid { get; set; }
        public int comid { get; set; }
        public int mtrlid { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public string mtrlsectype { get; set; }
        public string zxmtrlmode { get; set; }
        public string usermtrlmode { get; set; }
        public int mtrltypeid { get; set; }
        public int if_erp_mtrltypeid { get; set; }
        /// <summary>
        /// status, woodcode and pcode each come with the same four kinds of member: an int flag, an
        /// int type, an int *_check and a string *_config further down.
        /// </summary>
        public int statusflag { get; set; }
        public int statustype { get; set; }
        public int woodcodeflag { get; set; }
        public int woodcodetype { get; set; }
        public int pcodeflag { get; set; }
        public int pcodetype { get; set; }
        public int configcodetype { get; set; }
        public string unit { get; set; }
        public int status_check { get; set; }
        public int woodcode_check { get; set; }
        public int pcode_check { get; set; }
        public int price_ifpz { get; set; }
        public int ifpricepack { get; set; }
        public int ifpack { get; set; }
        public int ifpackpro { get; set; }
        public string status_config { get; set; }
        public string woodcode_config { get; set; }
        public string pcode_config { get; set; }
        /// <summary>
        /// Weights, cubage and packqty are decimals, so a value such as 0.125 is held exactly
        /// rather than as a binary fraction.
        /// </summary>
        public decimal net_weight { get; set; }
        public decimal gross_weight { get; set; }
        public decimal cubage { get; set; }
        public decimal packqty { get; set; }
        public int scid { get; set; }
        public int ifModelPro { get; set; }
        public decimal senddays { get; set; }
        public string fileType { get; set; }
        public decimal price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// These are decimal? while price is decimal, so the two cases stay apart: an unset
        /// latestQuotePrice stays null, but an unset price reads 0.
        /// </summary>
        public decimal? latestQuotePrice { get; set; }
        public decimal? latestQuoteRebate { get; set; }
        public decimal? latestAcceptPrice { get; set; }
        public decimal? latestAcceptRebate { get; set; }
    }
}
