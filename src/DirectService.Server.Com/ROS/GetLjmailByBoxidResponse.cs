/*
 * Response that returns the LjmailMsg entries of the requested box in List, which is null until
 * filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某标题箱下的消息返回类
    /// </summary>
    public sealed class GetLjmailByBoxidResponse : LJResponse
    {
        public List<LjmailMsg> List { get; set; }
    }
}
