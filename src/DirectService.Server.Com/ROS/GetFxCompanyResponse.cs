using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得公司信息返回类
    /// </summary>
    public sealed class GetFxCompanyResponse : LJResponse
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        public string comname { get; set; }
        /// <summary>
        /// 简称
        /// </summary>
        public string simplename { get; set; }
        /// <summary>
        /// custype总是10
        /// </summary>
        public string custype { get; set; }
        /// <summary>
        ///电话 
        /// </summary>
        public string tele { get; set; }
        /// <summary>
        ///地址 
        /// </summary>
        public string address { get; set; }
        /// <summary>
        ///物流
        /// </summary>
        public string freight { get; set; }

        /// <summary>
        ///物流电话 
        /// </summary>
        public string freight_tele { get; set; }

        /// <summary>
        ///拼音码 
        /// </summary>
        public string usercode { get; set; }
        /// <summary>
        ///对于消息中心的刷新提示间隔秒数 
        /// </summary>
        public int interval { get; set; }

        /// <summary>
        /// interval above is an int, so it reads as 0 seconds when the response leaves it unset.
        /// </summary>
        public string dscrp { get; set; }
        /// <summary>
        /// logoMd5, fileName and fileType are strings and stay null when not set.
        /// </summary>
        public string logoMd5 { get; set; }
        public string fileName { get; set; }
        public string fileType { get; set; }
    }
}
