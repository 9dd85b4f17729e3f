/*
 * Response that returns the FxSaletaskmx detail rows of the requested order in mxs.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某采购单明细返回类
    /// </summary>
    public sealed class GetSaletaskmxResponse : LJResponse
    {
        public List<FxSaletaskmx> mxs { get; set; }
    }
}
