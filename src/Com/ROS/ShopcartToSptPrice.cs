/*
 * Follows the same pattern as ShopcartToBuytask, but the rows are FxSptPriceChangemx and the
 * response returns a Billid and a Billcode.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class ShopcartToSptPriceRequest : ITokenRequest<ShopcartToSptPriceResponse>
    {
        public string token
        {
            get;
            set;
        }

        public int Sptcomid { get; set; }
        public List<FxSptPriceChangemx> List { get; set; }

        public string GetApiName()
        {
            return "ShopcartToSptPrice";
        }

    }

    public sealed class ShopcartToSptPriceResponse : LJResponse
    {
        /// <summary>
        /// An int, the same type as SendSptPriceRequest.Billid and
        /// GetSptPriceChangemxRequest.billid.
        /// </summary>
        public int Billid { get; set; }
        public string Billcode { get; set; }
    }
}
