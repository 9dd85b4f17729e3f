/*
 * A record with no behaviour in which every value-type member is nullable. Any id, quantity or
 * date can therefore be absent rather than defaulting to 0 or DateTime.MinValue.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxMtrlwarePropel
    {
        /// <summary>
        /// 所属公司
        /// </summary>
        public int? comid { get; set; }
        /// <summary>
        /// 客户
        /// </summary>
        public int? comid_send { get; set; }
        public int? scid { get; set; }
        public int? mtrlwareid { get; set; }
        public int? mtrlid { get; set; }
        public string mtrlcode { get; set; }
        public string mtrlname { get; set; }
        public string storagename { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
        public string plancode { get; set; }
        public string mtrlcuscode { get; set; }
        public string location { get; set; }
        /// <summary>
        /// This is decimal?, so a row with no figure stays null; in C# null + 5 gives null, so a
        /// sum over rows has to handle null explicitly.
        /// </summary>
        public decimal? notauditnoallocqty { get; set; }
        public DateTime? senddate { get; set; }
        public string mtrlmode { get; set; }
        public string unit { get; set; }
    }
}
