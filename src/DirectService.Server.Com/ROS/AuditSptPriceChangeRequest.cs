/*
 * AuditSptPriceChange request that names one bill by its integer Billid and passes an integer
 * Flag, all under a token. The response has no fields of its own.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AuditSptPriceChangeRequest : ITokenRequest<AuditSptPriceChangeResponse>
    {
        public string token { get; set; }
        public int Billid { get; set; }
        public int Flag { get; set; }
        public string GetApiName()
        {
            return "AuditSptPriceChange";
        }
    }

    [DataContract]
    public sealed class AuditSptPriceChangeResponse : LJResponse
    {
    }
}
