/*
 * Request and response pair for the GetCdLog call. The request carries the token plus optional
 * BeginT/EndT bounds, a QueryStr, paging values and a Status. The response returns a list of CdLog
 * records.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetCdLogRequest : ITokenRequest<GetCdLogResponse>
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

        public String QueryStr { get; set; }

        /// <summary>
        /// Both paging values are nullable, so either one may be left unset instead of holding 0.
        /// </summary>
        public int? PageSize { get; set; }
        public int? PageNum { get; set; }

        public int? Status { get; set; }

        public string GetApiName()
        {
            return "GetCdLog";
        }
    }
    public sealed class GetCdLogResponse : LJResponse
    {
        public List<CdLog> List { get; set; }
    }

}
