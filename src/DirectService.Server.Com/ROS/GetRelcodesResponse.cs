/*
 * Response that returns the relcode values as a flat list of strings.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得relcode数据返回类
    /// </summary>
    public sealed class GetRelcodesResponse : LJResponse
    {
        public List<string> relcodes { get; set; }
    }
}
