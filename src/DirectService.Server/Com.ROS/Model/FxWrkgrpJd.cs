/*
 * A record with no logic. It holds three quantities, orderqty, taskqty and finishqty, beside a
 * separate qty and material descriptor fields. It shares taskid and printid with FxSaletaskmx.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxWrkgrpJd
    {
        public int taskid { get; set; }
        public int printid { get; set; }
        public int jdprintid { get; set; }
        public string wrkgrpname { get; set; }
        public decimal orderqty { get; set; }
        public decimal taskqty { get; set; }
        public decimal finishqty { get; set; }
        public string username { get; set; }
        /// <summary>
        /// editdate and requiredate are non-nullable, so unset values read DateTime.MinValue,
        /// unlike FxSaletaskmx.requiredate, which is DateTime?.
        /// </summary>
        public DateTime editdate { get; set; }
        public int mtrlid { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
        public decimal qty { get; set; }
        public DateTime requiredate { get; set; }
    }
}
