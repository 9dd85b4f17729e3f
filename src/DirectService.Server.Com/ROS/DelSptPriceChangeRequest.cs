/*
 * DelSptPriceChange request that names one bill by its integer Billid under a token. Its response
 * declares no members beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class DelSptPriceChangeRequest : ITokenRequest<DelSptPriceChangeResponse>
    {
        public string token { get; set; }
        public int Billid { get; set; }
        public string GetApiName()
        {
            return "DelSptPriceChange";
        }
    }

    [DataContract]
    public sealed class DelSptPriceChangeResponse : LJResponse
    {
    }
}
