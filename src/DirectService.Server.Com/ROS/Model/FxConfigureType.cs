namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 限额分类作为Fx_ConfigureCode：ConfigType
    /// </summary>
    public sealed class FxConfigureType
    {
        /// <summary>
        /// 公司标识
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// erp中配置类型ID
        /// </summary>
        public int contfigtypeid_erp { get; set; }

        /// <summary>
        /// 配置类型名称
        /// </summary>
        public string contfigtypename { get; set; }

        /// <summary>
        /// 后台控制配置类型  1产品   |     2工艺
        /// </summary>
        public int contfigtype { get; set; }

        /// <summary>
        /// 是否启用该限额类型  0  |  1
        /// </summary>
        public int usechflag { get; set; }
    }
}
