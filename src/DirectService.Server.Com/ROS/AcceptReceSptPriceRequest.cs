/*
 * Request for the AcceptReceSptPrice call, made up of a token and an sn. Its response has no
 * fields beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AcceptReceSptPriceRequest:ITokenRequest<AcceptReceSptPriceResponse>
    {
        public string token { get; set; }
        public string sn { get; set; }
        public string GetApiName()
        {
            return "AcceptReceSptPrice";
        }
    }

    [DataContract]
    public sealed class AcceptReceSptPriceResponse : LJResponse
    {
    }
}
