/*
 * Token-only request whose response lists FxPacket items; because it matches GetTheirToDoList
 * field for field, only the operation name selects which list is requested.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetToDoListRequest : ITokenRequest<GetToDoListResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed operation name for this pair.
        /// </summary>
        public string GetApiName()
        {
            return "GetToDoList";
        }

    }

    public sealed class GetToDoListResponse : LJResponse
    {
        /// <summary>
        /// 待办信息
        /// </summary>
        public List<FxPacket> packets { get; set; }
    }
}
