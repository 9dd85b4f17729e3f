namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 颜色编码,Fx_Color
    /// </summary>
    public sealed class FxColor
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// ERP：ColorId颜色编码ID添加跨公司获取的唯一标识
        /// </summary>
        public int colorid_erp { get; set; }

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname { get; set; }

        /// <summary>
        /// 打印编码
        /// </summary>
        public string printid { get; set; }
    }
}
