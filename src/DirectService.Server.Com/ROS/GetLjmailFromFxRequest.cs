/*
 * Request for system mail that is marked Obsolete, so every reference compiles with a warning; it
 * implements ILJRequest without a token and carries five id or code lists plus a box number.
 */
using TelteVel.Net.SPI.Com;
using System;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    [Obsolete("停用")]
    /// <summary>
    /// 商家获取系统邮件请求类
    /// </summary>
    public sealed class GetLjmailFromFxRequest : ILJRequest<GetLjmailFromFxResponse>
    {
        public List<int> Msgids { get; set; }
        public List<string> SerialNums { get; set; }
        public List<int> Printids { get; set; }
        public List<int> SendComids { get; set; }
        public List<string> CusCodes { get; set; }
        public int Boxid { get; set; }

        public string GetApiName()
        {
            return "GetLjmailFromFx";
        }
    }
}
