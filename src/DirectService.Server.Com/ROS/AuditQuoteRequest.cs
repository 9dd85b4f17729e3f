/*
 * AuditQuote request that names one quote by its integer quoteid under a token. The response
 * declares nothing beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AuditQuoteRequest:ITokenRequest<AuditQuoteResponse>
    {
        public string token { get; set; }
        public int quoteid { get; set; }
        public string GetApiName()
        {
            return "AuditQuote";
        }
    }

    [DataContract]
    public sealed class AuditQuoteResponse : LJResponse
    {
    }
}
