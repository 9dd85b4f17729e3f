/*
 * AddSptPriceChange sends one FxSptPriceChange header in sptprice together with its
 * FxSptPriceChangemx detail rows in sptpriceMxs, all in a single call. The response declares no
 * members of its own.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddSptPriceChangeRequest : ITokenRequest<AddSptPriceChangeResponse>
    {
        public string token { get; set; }
        public FxSptPriceChange sptprice { get; set; }
        public List<FxSptPriceChangemx> sptpriceMxs { get; set; }
        public string GetApiName()
        {
            return "AddSptPriceChange";
        }
    }

    [DataContract]
    public sealed class AddSptPriceChangeResponse : LJResponse
    {

    }
}
