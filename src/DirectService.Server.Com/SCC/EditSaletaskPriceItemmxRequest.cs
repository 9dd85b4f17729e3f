/*
 * Request for the EditSaletaskPriceItemmx call, sending a list of FxSaletaskPriceItemmx rows
 * together with one tid string and the token, so all rows in a call share that tid; the response
 * adds nothing.
 */
namespace DirectService.Server.Com.SCC
{
    using DirectService.Server.Com.ROS;
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;

    public sealed class EditSaletaskPriceItemmxRequest : ITokenRequest<EditSaletaskPriceItemmxResponse>
    {
        public string token { get; set; }
        public string tid { get; set; }
        public List<FxSaletaskPriceItemmx> list { get; set; }

        public string GetApiName()
        {
            return "EditSaletaskPriceItemmx";
        }
    }

    public sealed class EditSaletaskPriceItemmxResponse : LJResponse
    {

    }
}
