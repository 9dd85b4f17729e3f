/*
 * Requests the messages in one box chosen by Boxid; because Boxid is an int, it is 0 when unset,
 * which is none of the four documented box numbers.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某标题箱下的消息请求类
    /// </summary>
    public sealed class GetLjmailByBoxidRequest : ITokenRequest<GetLjmailByBoxidResponse>
    {
        public string token { get; set; } = null;

        /// <summary>
        /// 1收件箱2发件箱3草稿箱4垃圾箱
        /// </summary>
        public int Boxid { get; set; }

        public string GetApiName()
        {
            return "GetLjmailByBoxid";
        }
    }
}
