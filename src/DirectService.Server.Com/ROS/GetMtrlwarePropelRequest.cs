/*
 * Paged request for a supplier's stock materials, with comid selecting the supplier and likeStr
 * filtering the results by text.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得供应商库存物料请求类
    /// </summary>
    public sealed class GetMtrlwarePropelRequest : ITokenRequest<GetMtrlwarePropelResponse>
    {
        public string token { get; set; } = null;
        public int comid { get; set; }
        /// <summary>
        /// pageSize and pageNum are plain ints with no range checks, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        public string likeStr { get; set; }

        public string GetApiName()
        {
            return "GetMtrlwarePropel";
        }
    }
}
