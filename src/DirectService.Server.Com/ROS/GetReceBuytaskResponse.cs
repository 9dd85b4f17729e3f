/*
 * Response with the FxBuyTask purchase-order header and its FxBuyTaskMx detail rows as separate
 * properties.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到采购单返回类
    /// </summary>
    public sealed class GetReceBuytaskResponse : LJResponse
    {
        public FxBuyTask buytask { get; set; }
        public List<FxBuyTaskMx> buytaskMxs { get; set; }
    }
}
