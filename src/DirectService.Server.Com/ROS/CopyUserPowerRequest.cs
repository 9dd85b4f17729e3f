/*
 * CopyUserPower request with one source user in fromUserid and a list of target users in
 * toUserids, so one call can cover many targets. The response adds nothing.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class CopyUserPowerRequest:ITokenRequest<CopyUserPowerResponse>
    {
        public string token { get; set; }
        public int fromUserid { get; set; }
        public List<int> toUserids { get; set; }
        public string GetApiName()
        {
            return "CopyUserPower";
        }
    }

    [DataContract]
    public sealed class CopyUserPowerResponse : LJResponse
    {
    }
}
