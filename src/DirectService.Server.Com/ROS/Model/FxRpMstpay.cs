using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// Payment record. Its own fields come first, followed from SerialNum on by packet-style fields
    /// that repeat names used on FxPacket.
    /// </summary>
    public sealed class FxRpMstpay
    {
        public Guid serialnum { get; set; }
        /// <summary>
        /// 商家ID
        /// </summary>
        public int sptid { get; set; }
        /// <summary>
        /// 生效日期A
        /// </summary>
        public DateTime? effectDateA { get; set; }
        /// <summary>
        /// 生效日期Z
        /// </summary>
        public DateTime? effectDateZ { get; set; }
        /// <summary>
        /// 启用
        /// </summary>
        public int flag { get; set; }
        /// <summary>
        /// 录入
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        public DateTime? opdate { get; set; }
        /// <summary>
        /// 撤销
        /// </summary>
        public string withdrawEmp { get; set; }
        /// <summary>
        /// 撤销日期
        /// </summary>
        public DateTime? withdrawDate { get; set; }
        /// <summary>
        /// 报告文件名
        /// </summary>
        public string filename { get; set; }
        /// <summary>
        /// 文件格式
        /// </summary>
        public string extension { get; set; }
        /// <summary>
        /// 报表文件
        /// </summary>
        public byte[] report { get; set; }
        /// <summary>
        /// Distinct from serialnum above, since C# names are case-sensitive. This one is nullable;
        /// that one is not.
        /// </summary>
        public Guid? SerialNum { get; set; }
        public string SendSCcode { get; set; }
        public string AddUser { get; set; }
        public DateTime? AddTime { get; set; }
        public string Summary { get; set; }
        public string Postscript { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when unset, unlike the int? status on FxPacket.
        /// </summary>
        public int Status { get; set; }
        public string comname { get; set; }
    }
}
