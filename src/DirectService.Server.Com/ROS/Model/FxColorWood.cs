namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 木种明细,Fx_ColorWood
    /// </summary>
    public sealed class FxColorWood
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// ERP：WoodcodeId殊材质ID 跨公司获取的唯一标识
        /// </summary>
        public int woodcodeid_erp { get; set; }

        /// <summary>
        /// 木种代码
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 打印编码
        /// </summary>
        public string printid { get; set; }
    }
}
