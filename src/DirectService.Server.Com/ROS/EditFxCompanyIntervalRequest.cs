/*
 * EditFxCompanyInterval request that sends a single integer interval under a token. The response
 * adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class EditFxCompanyIntervalRequest : ITokenRequest<EditFxCompanyIntervalResponse>
    {
        public string token { get; set; }
        public int interval { get; set; }

        public string GetApiName()
        {
            return "EditFxCompanyInterval";
        }
    }

    [DataContract]
    public sealed class EditFxCompanyIntervalResponse : LJResponse
    {
    }
}
