/*
 * Response that returns the received order history as FxPacket entries in packets.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 收到的历史订单返回类
    /// </summary>
    public sealed class GetSaleReceHisResponse : LJResponse
    {
        public List<FxPacket> packets { get; set; }
    }
}
