/*
 * Request and response pair for GetCdLogUnreadCnt: a token and optional BeginT/EndT bounds go out,
 * and a single integer count comes back.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class GetCdLogUnreadCntRequest : ITokenRequest<GetCdLogUnreadCntResponse>
    {
        public String token { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime? BeginT { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndT { get; set; }
        public string GetApiName()
        {
            return "GetCdLogUnreadCnt";
        }
    }

    public sealed class GetCdLogUnreadCntResponse : LJResponse
    {
        /// <summary>
        /// Cnt is a plain int, so it reads 0 unless the response assigns it.
        /// </summary>
        public int Cnt { get; set; }
    }
}
