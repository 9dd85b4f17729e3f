/*
 * Request that carries only a token and lists the title boxes, answered by GetLjmailBoxResponse
 * with LjmailBox entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得标题箱请求类
    /// </summary>
    public sealed class GetLjmailBoxRequest : ITokenRequest<GetLjmailBoxResponse>
    {
        /// <summary>
        /// token,即登录时返回的token
        /// </summary>
        public string token { get; set; } = null;

        /// <summary>
        /// The returned name is a constant and does not depend on the token.
        /// </summary>
        public string GetApiName()
        {
            return "GetLjmailBox";
        }
    }
}
