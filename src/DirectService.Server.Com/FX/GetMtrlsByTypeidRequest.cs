/*
 * Paged material lookup. The request names a type id, a query string, a page size and a page
 * number. The response returns one page of MtrlItem entries along with the total page count.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.Models;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetMtrlsByTypeidRequest : ITokenRequest<GetMtrlsByTypeidResponse>
    {
        public string GetApiName()
        {
            return "GetMtrlsByTypeid";
        }

        public string token { get; set; }
        public int typeid { get; set; }
        public string querystr { get; set; }
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        /// <summary>
        /// Nullable, so a caller can leave ifpack unset, which is different from sending 0.
        /// </summary>
        public int? ifpack { get; set; }
    }

    [DataContract]
    public sealed class GetMtrlsByTypeidResponse : LJResponse
    {
        public List<MtrlItem> mtrlList { get; set; }
        public int totalPages { get; set; }
    }
}
