/*
 * Paged material search that combines a category with a subcategory flag, a text match, customer
 * and supplier company ids, and a flag asking for quotes; answered with a page of FxMtrldef rows
 * and AllPages.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 综合关系查询物料请求类
    /// </summary>
    public sealed class GetMtrlWithRelationFilterRequest : ITokenRequest<GetMtrlWithRelationFilterResponse>
    {
        public string token { get; set; } = null;
        public int mtrltypeid { get; set; }
        public int sonflag { get; set; }
        /// <summary>
        /// The paging properties here are named pagesize and pagenum in lower case, unlike pageSize
        /// and pageNum in the other requests.
        /// </summary>
        public int pagesize { get; set; }
        public int pagenum { get; set; }
        public string likeStr { get; set; }
        public int cusComid { get; set; }
        public int sptComid { get; set; }
        public int ifWithQuote { get; set; }

        public string GetApiName()
        {
            return "GetMtrlWithRelationFilter";
        }
    }
}
