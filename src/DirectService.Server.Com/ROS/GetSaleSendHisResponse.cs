/*
 * Response that returns the sent order history as FxPacket entries in packets.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 历史发出的订单返回类
    /// </summary>
    public sealed class GetSaleSendHisResponse : LJResponse
    {
        public List<FxPacket> packets { get; set; }
    }
}
