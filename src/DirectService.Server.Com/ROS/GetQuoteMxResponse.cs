/*
 * Response that carries the FxQuoteMx lines of the requested quote.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取报价明细返回类
    /// </summary>
    public sealed class GetQuoteMxResponse : LJResponse
    {
        public List<FxQuoteMx> list { get; set; }
    }
}
