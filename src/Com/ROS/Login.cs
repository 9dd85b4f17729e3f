using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// Implements ILJRequest rather than ITokenRequest, so no token is sent. The token comes back
    /// in LoginResponse.token and is then needed by the token requests.
    /// </summary>
    public sealed class LoginRequest : ILJRequest<LoginResponse>
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string usercode { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string psw { get; set; }

        public string GetApiName()
        {
            return "Login";
        }
    }

    /// <summary>
    /// relcode and relationtype are marked Obsolete, so using them raises a compiler warning.
    /// usertype documents only 1 to 3. PwrList holds the same FxUserPower rows that GetUserPower
    /// returns.
    /// </summary>
    public sealed class LoginResponse : LJResponse
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string usertele { get; set; }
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
        /// 企业名称
        /// </summary>
        public string comname { get; set; }
        /// <summary>
        /// 企业电话
        /// </summary>
        public string comtele { get; set; }
        /// <summary>
        /// 用户类型 1.供应商, 2.采购商, 3.物流公司
        /// </summary>
        public int usertype { get; set; }
        /// <summary>
        /// 间隔时间
        /// </summary>
        public int interval { get; set; }
        /// <summary>
        ///  Erp标题
        /// </summary>
        public string fx_title_erp { get; set; }

        /// <summary>
        /// 采购账套关联编码
        /// </summary>
        [System.Obsolete("参数已停用")]
        public string relcode { get; set; }
        /// <summary>
        /// 账套关系类型：1.采购商 2.供应商 3.物流 4.央企三级预算单位
        /// </summary>
        [System.Obsolete("参数已停用")]
        public int relationtype { get; set; }
        /// <summary>
        /// 用户菜单
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxUserPower> PwrList { get; set; }
    }
}
