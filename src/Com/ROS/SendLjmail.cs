/*
 * Runs the SendLjmail operation for the single message given by Msgid; the response adds nothing
 * to LJResponse.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class SendLjmailRequest : ITokenRequest<SendLjmailResponse>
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
        /// Defaults to 0 when not set; no check is made here.
        /// </summary>
        public int Msgid { get; set; }

        public string GetApiName()
        {
            return "SendLjmail";
        }
    }

    public sealed class SendLjmailResponse : LJResponse
    {
    }
}
