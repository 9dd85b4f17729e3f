using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取待执行列表返回类
    /// </summary>
    public sealed class GetSaleToDoListResponse : LJResponse
    {
        /// <summary>
        /// 包的列表
        /// </summary>
        public List<FxPacket> packets { get; set; }
    }
}
