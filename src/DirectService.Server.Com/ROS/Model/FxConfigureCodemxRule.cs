namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    ///属性控制扩展ERP接口使用  Fx_ConfigureCodemxRule
    /// </summary>
    public sealed class FxConfigureCodemxRule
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
        /// erp中【限额类型值】ID
        /// </summary>
        public int mxpzid_erp { get; set; }

        /// <summary>
        /// fx中【限额类型值】ID
        /// </summary>
        public int mxprintid { get; set; }
    }
}
