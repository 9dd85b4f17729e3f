/*
 * DelQuote request that names one quote by its integer quoteid under a token. The response adds
 * nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class DelQuoteRequest:ITokenRequest<DelQuoteResponse>
    {
        public string token { get; set; }
        public int quoteid { get; set; }
        public string GetApiName()
        {
            return "DelQuote";
        }
    }

    [DataContract]
    public sealed class DelQuoteResponse : LJResponse
    {
    }
}
