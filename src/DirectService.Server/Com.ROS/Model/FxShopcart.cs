/*
 * Every value-type member here is nullable, and the type has no logic. An unset price_ori or qty
 * stays null, so a product such as price_ori * qty is null whenever either side is null. For
 * example, 2.5m * null gives null, not 0.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxShopcart
    {
        public int? userid { get; set; }
        public int? sptcomid { get; set; }
        public int? mtrlid_erp { get; set; }
        public int? fxmtrlid { get; set; }
        public decimal? price_ori { get; set; }
        public DateTime? opdate { get; set; }
        public decimal? qty { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public string mtrlsectype { get; set; }
        public string zxmtrlmode { get; set; }
        public string usermtrlmode { get; set; }
        public string unit { get; set; }
        public string comname { get; set; }
        public string simplename { get; set; }
        public string filetype { get; set; }
    }
}
