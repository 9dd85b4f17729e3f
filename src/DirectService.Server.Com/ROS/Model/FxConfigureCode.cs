namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 属性控制，数据库名Fx_ConfigureCode
    /// </summary>
    public sealed class FxConfigureCode
    {
        /// <summary>
        /// 公司标识
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// erp中配置编码ID
        /// </summary>
        public int typeid_erp { get; set; }

        /// <summary>
        /// erp中自有配置ID
        /// </summary>
        public int pzid_erp { get; set; }

        /// <summary>
        /// 配置编码
        /// </summary>
        public string pzcode { get; set; }

        /// <summary>
        /// 配置名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 录入方式 限额
        /// </summary>
        public int inputtype { get; set; }

        /// <summary>
        /// ConfigType 配置类型
        /// </summary>
        public int configtype { get; set; }

        /// <summary>
        /// 是否检查使用  0---默认[默认需要检查1不检查2强制检查]
        /// </summary>
        public int ifcheck { get; set; }

        /// <summary>
        /// 范围码集
        /// </summary>
        public string rulestr { get; set; }
    }
}
