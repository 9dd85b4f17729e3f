namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 公源路技邮客户端氯讯通讯录
    /// </summary>
    public sealed class FxLjmailContact
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int? cid { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int? userid { get; set; }

        /// <summary>
        /// 商家关心1  供应商2
        /// </summary>
        public int? relType { get; set; }

        /// <summary>
        /// 收取人公司ID
        /// </summary>
        public int? revCusCommID { get; set; }

        /// <summary>
        /// 收取人姓名
        /// </summary>
        public string revName { get; set; }

        /// <summary>
        /// 收取人id
        /// </summary>
        public int? revEmpid { get; set; }

        /// <summary>
        /// 收取人路寄邮箱
        /// </summary>
        public string revLjmail { get; set; }

        /// <summary>
        /// 收取人代表简称
        /// </summary>
        public string revRep { get; set; }

        /// <summary>
        /// 备注[名片信息]
        /// </summary>
        public string dscrp { get; set; }
    }
}
