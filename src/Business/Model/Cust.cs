namespace Norlatro.Com.Model
{
    public sealed class Cust
    {
        /// <summary>
        /// 客户id
        /// </summary>
        public int cusid { get; set; }
        
        /// <summary>
        /// 客户编码
        /// </summary>
        public string cuscode { get; set; }
        
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cusname { get; set; }
        
        /// <summary>
        /// 简要名称
        /// </summary>
        public string simplename { get; set; }
        
        /// <summary>
        /// 客户类别
        /// </summary>
        public string custype { get; set; }
        
        /// <summary>
        /// 电话
        /// </summary>
        public string tele { get; set; }
        
        /// <summary>
        /// 客户地址
        /// </summary>
        public string address { get; set; }
        
        /// <summary>
        /// 送货单位
        /// </summary>
        public string freight { get; set; }
        
        /// <summary>
        /// 送货单位电话
        /// </summary>
        public string freight_tele { get; set; }
        
        /// <summary>
        /// 登录预编码
        /// </summary>
        public string precode { get; set; }
        
        /// <summary>
        /// 登录编码
        /// </summary>
        public string usercode { get; set; }
       
        /// <summary>
        /// 密码
        /// </summary>
        public string psw { get; set; }
        
        /// <summary>
        /// 相关商务ID
        /// </summary>
        public int? inuse { get; set; }
       
        /// <summary>
        /// 过生产
        /// </summary>
        public int ifskip { get; set; }
        
        /// <summary>
        /// 供应商属性
        /// </summary>
        public int cusprop { get; set; }
        
    }
}
