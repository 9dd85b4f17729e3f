namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 属性控制列明细 Fx_ConfigureCodemx.cs
    /// </summary>
    public sealed class FxConfigureCodemx
    {
        /// <summary>
        /// 公司标识
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// erp中配置编码ID
        /// </summary>
        public int pzid_erp { get; set; }

        /// <summary>
        /// erp中配置编码明细ID
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 配置编码明细编码
        /// </summary>
        public string pzcodemx { get; set; }

        /// <summary>
        /// 配置编码明细名称
        /// </summary>
        public string namemx { get; set; }

        /// <summary>
        /// 配置编码明细名称
        /// </summary>
        public int ifdft { get; set; }

        /// <summary>
        /// Only the file's name, type and md5 are kept here; there is no byte field, so the file
        /// contents do not travel with this row.
        /// </summary>
        public string fileName { get; set; }
        public string fileType { get; set; }
        public string filemd5 { get; set; }
    }
}
