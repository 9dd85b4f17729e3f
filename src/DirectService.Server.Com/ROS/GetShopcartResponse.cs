/*
 * Internal response that returns the FxShopcart entries in List; like its request, it is not
 * visible outside the assembly.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得报价单返回类
    /// </summary>
    internal sealed class GetShopcartResponse : LJResponse
    {
        public List<FxShopcart> List { get; set; }
    }
}
