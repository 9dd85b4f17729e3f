/*
 * Fetches one message by its integer msgid using the caller's token; an unset msgid is sent as 0.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 根据MsgId获取消息
    /// </summary>
    public sealed class GetMsgByMsgidRequest : ITokenRequest<GetMsgByMsgidResponse>
    {
        public string token { get; set; } = null;
        public int msgid { get; set; }

        public string GetApiName()
        {
            return "GetMsgByMsgid";
        }
    }
}
