/*
 * Token-only request that returns FxPacket items; it has the same shape as GetToDoList.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetTheirToDoListRequest : ITokenRequest<GetTheirToDoListResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// This constant is the only thing that distinguishes this request from GetToDoListRequest.
        /// </summary>
        public string GetApiName()
        {
            return "GetTheirToDoList";
        }

    }

    public sealed class GetTheirToDoListResponse : LJResponse
    {
        /// <summary>
        /// 待办信息
        /// </summary>
        public List<FxPacket> packets { get; set; }
    }
}
