/*
 * Returns the short and detailed description strings; attachments are not part of this reply,
 * unlike the files list of EditMtrlDscrpRequest.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace WelbeNex.ROS
{
    public sealed class GetMtrlDscrpResponse:LJResponse
    {
        /// <summary>
        /// 简短描述
        /// </summary>
        public string descrp { get; set; }
        /// <summary>
        /// 详细描述
        /// </summary>
        public string detail { get; set; }
    }
}
