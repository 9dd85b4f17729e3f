/*
 * Response that returns the FxOutwareLog entries for the requested task in logs.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到出货单日志返回类
    /// </summary>
    public sealed class GetOutwareLogByTaskidResponse : LJResponse
    {
        public List<FxOutwareLog> logs { get; set; }
    }
}
