using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// Implements ILJRequest, not ITokenRequest, yet still declares its own token property. custype
    /// is a string holding codes 1 to 3, while LoginResponse.usertype is an int.
    /// </summary>
    public sealed class RegCompanyRequest : ILJRequest<RegCompanyResponse>
    {
        /// <summary>
        /// 企业名称
        /// </summary>
        public string comname { get; set; }
        /// <summary>
        /// 企业简称
        /// </summary>
        public string simplename { get; set; }
        /// <summary>
        /// 企业类别:1.供应商 2.采购商 3.物流
        /// </summary>
        public string custype { get; set; }
        /// <summary>
        ///  联系方式
        /// </summary>
        public string tele { get; set; }
        /// <summary>
        /// 企业地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 物流
        /// </summary>
        public string freight { get; set; }
        /// <summary>
        /// 物流电话
        /// </summary>
        public string freight_tele { get; set; }
        /// <summary>
        /// 访问标识
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 企业描述(可空)
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 开户账号
        /// </summary>
        public string usercode { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string psw { get; set; }
        /// <summary>
        /// 随机编码
        /// </summary>
        public string cusid { get; set; }
        /// <summary>
        /// LOGO数据
        /// </summary>
        public byte[] logoData { get; set; }
        /// <summary>
        /// LOGO名称
        /// </summary>
        public string fileName { get; set; }
        /// <summary>
        /// LOGO类型
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// logoData, fileName and fileType describe one logo together. dscrp is the only field
        /// documented as nullable.
        /// </summary>
        public string GetApiName()
        {
            return "RegCompany";
        }
    }

    public sealed class RegCompanyResponse : LJResponse
    { 
    }
}
