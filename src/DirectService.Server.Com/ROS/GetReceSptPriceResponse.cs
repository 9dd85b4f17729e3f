/*
 * Response with the FxSptPrice header and its FxSptPricemx detail rows, held in two separate
 * properties.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到采购价格修改单返回类
    /// </summary>
    public sealed class GetReceSptPriceResponse : LJResponse
    {
        public FxSptPrice sptPrice { get; set; }
        public List<FxSptPricemx> sptPricemx{ get; set; }
    }
}
