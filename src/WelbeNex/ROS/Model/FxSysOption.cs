namespace WelbeNex.ROS.Model
{
    public sealed class FxSysOption
    {
        /// <summary>
        /// 选项ID
        /// </summary>
        public string optionid { get; set; }
        /// <summary>
        /// 选项名称
        /// </summary>
        public string optionname { get; set; }
        /// <summary>
        /// 选项值
        /// </summary>
        public string optionvalue { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int? scid { set; get; }
    }
}
