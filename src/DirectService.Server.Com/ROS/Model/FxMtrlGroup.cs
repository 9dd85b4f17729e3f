using System.Collections.Generic;
using DirectService.Server.Com.Models;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// groupmxes is not initialised, so a new instance holds null, not an empty list; check it
    /// before iterating.
    /// </summary>
    public sealed class FxMtrlGroup
    {
        /// <summary>
        /// 组ID (唯一性)
        /// </summary>
        public int? groupid { get; set; }

        /// <summary>
        /// 组主产品ID
        /// </summary>
        public int? mainmtrlid { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string groupname { get; set; }

        /// <summary>
        /// 类型 1 文字 2 产品
        /// </summary>
        public int gType { get; set; }

        /// <summary>
        /// 产品明细
        /// </summary>
        public List<MtrlItem> groupmxes { get; set; }
    }
}
