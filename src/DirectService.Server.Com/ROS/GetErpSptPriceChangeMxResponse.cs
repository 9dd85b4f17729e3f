/*
 * Response holding the FxSptPricemx detail rows of the requested price range; the empty
 * constructor leaves the list null until it is filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// ERP采购价格范围明细RESPONSE类
    /// </summary>
    public sealed class GetErpSptPriceChangeMxResponse : LJResponse
    {
        public List<FxSptPricemx> list { get; set; }

        public GetErpSptPriceChangeMxResponse()
        {
        }
    }
}
