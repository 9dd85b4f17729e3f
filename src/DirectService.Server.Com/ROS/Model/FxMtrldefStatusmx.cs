namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 状态对应关系明细
    /// </summary>
    public sealed class FxMtrldefStatusmx
    {
        /// <summary>
        /// 产品明细 主键
        /// </summary>
        public int fxmtrlid { get; set; }

        /// <summary>
        /// 唯一键,自动编号 不能重复 可修改
        /// </summary>
        public int printid { get; set; }

        /// <summary>
        /// 排序码
        /// </summary>
        public int sortid { get; set; }

        /// <summary>
        /// 是否显示 TIP：Typeid=5 是或否
        /// </summary>
        public int visible { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 与ERP对应的状态码 任意一位不能为*
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 与ERP对应的木种码 任意一位不能为*
        /// </summary>
        public string woodcode { get; set; }

        /// <summary>
        /// 与ERP对应的分类码 任意一位不能为*
        /// </summary>
        public string pcode { get; set; }
    }
}
