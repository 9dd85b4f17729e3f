/*
 * A line record with no logic. It shares billid with FxSptPriceChange and pairs price and rebate
 * values with qty_min and qty_max bounds. It also carries descriptor members named as on
 * FxMtrldef.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxSptPriceChangemx
    {
        public int billid { get; set; }
        public int printid { get; set; }
        public int mtrlid { get; set; }
        public int mtrlid_erp { get; set; }
        /// <summary>
        /// price is decimal?, while enprice and rebate are non-nullable, so only price can be
        /// absent.
        /// </summary>
        public decimal? price { get; set; }
        public string dscrp { get; set; }
        public decimal enprice { get; set; }
        public decimal rebate { get; set; }
        /// <summary>
        /// qty_min and qty_max are independent decimals; nothing here checks that qty_min &lt;=
        /// qty_max, and when both are unset they read 0, a range from 0 to 0.
        /// </summary>
        public decimal qty_min { get; set; }
        public decimal qty_max { get; set; }
        public string unit { get; set; }
        public string jgdscrp { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
        public DateTime? requiredate { get; set; }
        public DateTime? replydate { get; set; }
        public decimal buydays { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public string mtrlsectype { get; set; }
        public string zxmtrlmode { get; set; }
        public string usermtrlmode { get; set; }
        /// <summary>
        /// These flag and type members are int? here, but the same names are plain ints on
        /// FxMtrldef, so copying into FxMtrldef needs a default for null.
        /// </summary>
        public int? statusflag { get; set; }
        public int? statustype { get; set; }
        public int? woodcodeflag { get; set; }
        public int? woodcodetype { get; set; }
        public int? pcodeflag { get; set; }
        public int? pcodetype { get; set; }
        public int? configcodetype { get; set; }
    }
}
