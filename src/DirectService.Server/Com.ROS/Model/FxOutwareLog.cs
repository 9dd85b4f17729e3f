/*
 * A record of auto-properties that sets a quantity and date beside a separate accept quantity and
 * accept date, with no logic.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxOutwareLog
    {
        public int logid { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }
        public string mxcode { get; set; }
        public decimal qty { get; set; }
        public int userid { get; set; }
        public string username { get; set; }
        /// <summary>
        /// outwaredate is non-nullable, so an unset value reads DateTime.MinValue, whereas
        /// acceptdate below is DateTime? and reads null.
        /// </summary>
        public DateTime outwaredate { get; set; }
        public string outwarecode { get; set; }
        /// <summary>
        /// acceptQty is a separate decimal from qty, and both read 0 when unset.
        /// </summary>
        public decimal acceptQty { get; set; }
        public int logStatus { get; set; }
        public string acceptUserName { get; set; }
        public DateTime? acceptdate { get; set; }
        public string inwarecode_erp { get; set; }
    }
}
