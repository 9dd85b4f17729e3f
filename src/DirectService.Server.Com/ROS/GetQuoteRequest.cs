/*
 * Paged quote search bounded by dateA and dateZ and filtered by likeStr; an unset DateTime bound
 * is sent as DateTime.MinValue.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取报价请求类
    /// </summary>
    public sealed class GetQuoteRequest : ITokenRequest<GetQuoteResponse>
    {
        public string token { get; set; } = null;
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        public DateTime dateA { get; set; }
        public DateTime dateZ { get; set; }
        public string likeStr { get; set; }

        public string GetApiName()
        {
            return "GetQuote";
        }
    }
}
