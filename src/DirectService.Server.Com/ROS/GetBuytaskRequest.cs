/*
 * Paged buy-task query filtered by status, a date range and a match string. The response returns
 * one page of FxSaletask headers and the total page count.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetBuytaskRequest:ITokenRequest<GetBuytaskResponse>
    {
        public string token { get; set; }
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        public int status { get; set; }
        /// <summary>
        /// The range bounds dateA and dateZ are plain strings rather than DateTime, so their format
        /// is not checked by this type.
        /// </summary>
        public string dateA { get; set; }
        public string dateZ { get; set; }
        public string likeStr { get; set; }
        public string GetApiName()
        {
            return "GetBuytask";
        }
    }

    [DataContract]
    public sealed class GetBuytaskResponse : LJResponse
    {
        public List<FxSaletask> saletasks { get; set; }
        public int totalPages { get; set; }
    }
}
