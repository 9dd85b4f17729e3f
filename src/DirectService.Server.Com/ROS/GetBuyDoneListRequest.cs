/*
 * Pairs a request that carries only a token with a response that adds a list of FxPacket items to
 * whatever LJResponse holds.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetBuyDoneListRequest : ITokenRequest<GetBuyDoneListResponse>
    {
        public string token { get; set; }
        public string GetApiName()
        {
            return "GetBuyDoneList";
        }
    }

    [DataContract]
    public sealed class GetBuyDoneListResponse : LJResponse
    {
        /// <summary>
        /// The property has no initialiser, so it starts out null rather than as an empty list.
        /// </summary>
        public List<FxPacket> packets { get; set; }
    }
}
