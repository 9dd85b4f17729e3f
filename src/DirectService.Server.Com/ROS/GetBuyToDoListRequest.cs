/*
 * Has the same shape as the done-list pair: a request with only a token, and a response holding a
 * list of FxPacket items.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetBuyToDoListRequest : ITokenRequest<GetBuyToDoListResponse>
    {
        public string token { get; set; }
        public string GetApiName()
        {
            // The two request types have identical members, so this string is the only thing that
            // tells them apart.
            return "GetBuyToDoList";
        }
    }

    [DataContract]
    public sealed class GetBuyToDoListResponse : LJResponse
    {
        public List<FxPacket> packets { get; set; }
    }
}
