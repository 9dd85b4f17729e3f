/*
 * Response that carries the matching LjmailMsg entries in msgs.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取消息表返回类
    /// </summary>
    public sealed class GetMsgListResponse : LJResponse
    {
        public List<LjmailMsg> msgs { get; set; }
    }
}
