/*
 * Sends four separate price record lists in one AddMtrlPrice token request; each list is an
 * independent property that stays null unless set, and the paired response declares no fields of
 * its own.
 */
namespace DirectService.Server.Com.ROS
{
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;

    public sealed class AddMtrlPriceRequest : ITokenRequest<AddMtrlPriceResponse>
    {
        public string token { get; set; }

        public List<FxPriceOrder> priceOrder { get; set; }
        public List<FxCusPricelistMx> cusPricelistMx { get; set; }
        public List<FxSalePriceList> salePriceList { get; set; }
        public List<FxSalePriceMx> salePriceMx { get; set; }

        public string GetApiName()
        {
            return "AddMtrlPrice";
        }
    }

    public sealed class AddMtrlPriceResponse : LJResponse
    {
    }
}
