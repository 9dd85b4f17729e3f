using DirectService.Server.Com.ROS.Model;
using System;

namespace WelbeNex.ROS.Model
{
    public sealed class FxRpBill
    {
        /// <summary>
        /// 附件
        /// </summary>
        public FxFileFj file { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? opdate { get; set; }
        /// <summary>
        /// 生效日期开始时间
        /// </summary>
        public DateTime? effectDateA { get; set; }
        /// <summary>
        /// 生效日期结束时间
        /// </summary>
        public DateTime? effectDateZ { get; set; }
        /// <summary>
        /// 目标用户ID
        /// </summary>
        public int targetid { get; set; }
        /// <summary>
        /// 是否读取(0=未读取)
        /// </summary>
        public byte readflag { get; set; }
        /// <summary>
        /// 清除SQLite本地数据库存储的报表附件
        /// </summary>
        public string picdata { get; set; }
    }
}
