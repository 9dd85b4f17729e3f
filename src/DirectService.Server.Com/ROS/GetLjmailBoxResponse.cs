/*
 * Response that holds the title-box entries in a property named List, which stays null until the
 * response is filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得标题箱返回类
    /// </summary>
    public sealed class GetLjmailBoxResponse : LJResponse
    {
        public List<LjmailBox> List { get; set; }
    }
}
