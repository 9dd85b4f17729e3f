/*
 * Lists messages filtered by box type and read state; both filters are ints that are 0 when unset,
 * and 0 falls outside both documented ranges.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取消息表请求类
    /// </summary>
    public sealed class GetMsgListRequest : ITokenRequest<GetMsgListResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// 1收件箱2发件箱3草稿箱4垃圾箱
        /// </summary>
        public int boxtype { get; set; }
        /// <summary>
        /// 1已读2未读
        /// </summary>
        public int ifread { get; set; }

        public string GetApiName()
        {
            return "GetMsgList";
        }
    }
}
