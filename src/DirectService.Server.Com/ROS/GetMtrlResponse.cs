/*
 * Response that returns the matching FxMtrldef material definitions in mtrls.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取物料信息返回类
    /// </summary>
    public sealed class GetMtrlResponse : LJResponse
    {
        public List<FxMtrldef> mtrls { get; set; }
    }
}
