/*
 * Request for the AcceptBuytask call, identified by a token and an sn string. The response
 * declares no members of its own, so any outcome comes only through LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AcceptBuytaskRequest:ITokenRequest<AcceptBuytaskResponse>
    {
        public string token { get; set; }
        public string sn { get; set; }
        public string GetApiName()
        {
            return "AcceptBuytask";
        }
    }

    [DataContract]
    public sealed class AcceptBuytaskResponse : LJResponse
    {
    }
}
