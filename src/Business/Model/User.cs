namespace Norlatro.Com.Model
{
    public sealed class User
    {
        /// <summary>
        /// 用户id
        /// </summary>
        public int userid { get; set; }

        /// <summary>
        /// 客户id
        /// </summary>
        public int cusid { get; set; }
        
        /// <summary>
        /// 登录编码
        /// </summary>
        public string usercode { get; set; }
        
        /// <summary>
        /// 用户名称
        /// </summary>
        public string username { get; set; }
        
        /// <summary>
        /// 电话
        /// </summary>
        public string tele { get; set; }
        
        /// <summary>
        /// email
        /// </summary>
        public string email { get; set; }
        
        /// <summary>
        /// qq
        /// </summary>
        public string qq { get; set; }
        
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        
        /// <summary>
        /// 状态
        /// </summary>
        public int? inuse { get; set; }
        
        /// <summary>
        /// 用户类型
        /// </summary>
        public int? usertype { get; set; }
    }
}
