/*
 * Response that returns the matching FxRpMstpay payment documents in list, which is null until
 * filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得付款单返回类
    /// </summary>
    public sealed class GetRpMstpayResponse : LJResponse
    {
        public List<FxRpMstpay> list { get; set; }
    }
}
