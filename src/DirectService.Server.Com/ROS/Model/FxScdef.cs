namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 任务单工艺关系,Fx_Scdef
    /// </summary>
    public sealed class FxScdef
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 工序ID
        /// </summary>
        public int scid { get; set; }

        /// <summary>
        /// 工序名称
        /// </summary>
        public string scname { get; set; }

        /// <summary>
        /// 工序编码
        /// </summary>
        public string sccode { get; set; }

        /// <summary>
        /// 参与特价 0不参与 1参与
        /// </summary>
        public string ifpscid { get; set; }
    }
}
