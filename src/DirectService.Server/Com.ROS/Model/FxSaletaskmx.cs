/*
 * A line record with no logic that shares taskid and printid with FxOutwareLog and FxWrkgrpJd. It
 * holds several quantities as non-nullable decimals. It also holds parallel sets of descriptors:
 * the plain mtrl* set, a *_ori id pair, a cus_* set and an mb_* set.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxSaletaskmx
    {
        public int taskid { get; set; }
        public int printid { get; set; }
        public string mxcode { get; set; }
        public int fxmtrlid { get; set; }
        public int mtrlid { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string mtrlmode { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
        /// <summary>
        /// qty, qtyWait, qty_ready, outQty, stopQty and cus_receiveqty are independent decimals,
        /// and this type ties none of them together; for example, qty 10 with outQty 8 and stopQty
        /// 5 is held as is.
        /// </summary>
        public decimal qty { get; set; }
        public decimal qtyWait { get; set; }
        public decimal price { get; set; }
        public string mxdscrp { get; set; }
        public string mxdscrp2 { get; set; }
        /// <summary>
        /// 二维码
        /// </summary>
        public string plancode { get; set; }
        public string mtrlcuscode { get; set; }
        public decimal cus_receiveqty { get; set; }
        public DateTime? requiredate { get; set; }
        public string unit { get; set; }
        public decimal qty_ready { get; set; }
        /// <summary>
        /// qty_ready_userid and qty_ready_opdate are nullable and go with qty_ready, so a line with
        /// nothing readied can leave both null.
        /// </summary>
        public int? qty_ready_userid { get; set; }
        public DateTime? qty_ready_opdate { get; set; }
        public decimal outQty { get; set; }
        public DateTime? outDate { get; set; }
        public decimal stopQty { get; set; }
        public string stopEmp { get; set; }
        public DateTime? stopDate { get; set; }
        public string stopReason { get; set; }
        /// <summary>
        /// fxmtrlid_ori and mtrlid_ori form a second pair of ids beside fxmtrlid and mtrlid; both
        /// read 0 when unset.
        /// </summary>
        public int fxmtrlid_ori { get; set; }
        public int mtrlid_ori { get; set; }
        /// <summary>
        /// The cus_* members repeat the id, code, name, mode, status, woodcode and pcode shape of
        /// the plain members above.
        /// </summary>
        public int cus_mtrlid { get; set; }
        public string cus_mtrlcode { get; set; }
        public string cus_mtrlname { get; set; }
        public string cus_mtrlmode { get; set; }
        public string cus_status { get; set; }
        public string cus_woodcode { get; set; }
        public string cus_pcode { get; set; }
        public decimal cus_mtrldef_senddays { get; set; }
        /// <summary>
        /// earliestSendDate is non-nullable, unlike requiredate, outDate and stopDate, so it reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime earliestSendDate { get; set; }
        /// <summary>
        /// mb_mtrlcode, mb_mtrlname and mb_mtrlmode are a third code, name and mode triple, with no
        /// link to the others enforced here.
        /// </summary>
        public string mb_mtrlcode { get; set; }
        public string mb_mtrlname { get; set; }
        public string mb_mtrlmode { get; set; }
        public string fiebrelcode { get; set; }
        public string erpTaskCode { get; set; }
        public string erpOutwarecode { get; set; }
    }
}
