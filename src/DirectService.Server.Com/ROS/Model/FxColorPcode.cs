namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 颜色编码,Fx_ColorPcode
    /// </summary>
    public sealed class FxColorPcode
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// ERP：pcodeid，SampleCategory废品品类 跨公司获取的唯一标识，
        /// </summary>
        public int pcodeid_erp { get; set; }

        /// <summary>
        /// 分类代码
        /// </summary>
        public string pcode { get; set; }

        /// <summary>
        /// 打印编码
        /// </summary>
        public string printid { get; set; }
    }
}
