/*
 * Response that returns the single requested LjmailMsg.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetMsgByMsgidResponse : LJResponse
    {
        public LjmailMsg msg { get; set; }
    }
}
