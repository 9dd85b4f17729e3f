/*
 * Describes the CreateMsgInfo call: a token, one Message and a list of FxFileFj attachment
 * entries, answered by CreateMsgInfoResponse.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com;
using System.Collections.Generic;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class CreateMsgInfoRequest:ITokenRequest<CreateMsgInfoResponse>
    {
        /// <summary>
        /// token
        /// </summary>
        public string token { get; set; }
        /// <summary>
        ///待创建的尚未进行openId设置的
        /// </summary>
        public Message message { get; set; }
        /// <summary>
        /// 附件描述
        /// </summary>
        public List<FxFileFj> files { get; set; }

        /// <summary>
        /// Returns a constant, so every instance reports the same call name whatever its property
        /// values hold.
        /// </summary>
        public string GetApiName()
        {
            return "CreateMsgInfo";
        }
    }
}
