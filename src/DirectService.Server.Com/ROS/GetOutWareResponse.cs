/*
 * Response with the FxOutware shipment header and its FxOutwaremx detail rows, held as separate
 * properties.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得单笔出货单返回类
    /// </summary>
    public sealed class GetOutWareResponse : LJResponse
    {
        public FxOutware outware { get; set; }
        public List<FxOutwaremx> outwaremxs { get; set; }
    }
}
