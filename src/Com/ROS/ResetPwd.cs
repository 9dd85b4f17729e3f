/*
 * Sets the password of the user given by userid to pwd; the response has no fields of its own.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class ResetPwdRequest : ITokenRequest<ResetPwdResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0; pwd is taken as given, with no length or null check in this class.
        /// </summary>
        public int userid { get; set; }
        public string pwd { get; set; }
        public string GetApiName()
        {
            return "ResetPwd";
        }
    }

    public sealed class ResetPwdResponse : LJResponse
    { 
    }
}
