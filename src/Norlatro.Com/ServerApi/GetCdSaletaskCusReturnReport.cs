/*
 * Request and response pair for GetCdSaletaskCusReturnReport: the request sends a token with a
 * replydateA to replydateZ range, and the response returns a list of Task records.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    /// <summary>
    /// 取客户反馈一周报表
    /// </summary>
    public sealed class GetCdSaletaskCusReturnReportRequest : ITokenRequest<GetCdSaletaskCusReturnReportResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetCdSaletaskCusReturnReport";
        }

        /// <summary>
        /// Both range ends are non-nullable DateTime, so an unassigned end holds DateTime.MinValue
        /// rather than being absent.
        /// </summary>
        public DateTime replydateA { get; set; }
        public DateTime replydateZ { get; set; }
    }

    public sealed class GetCdSaletaskCusReturnReportResponse : LJResponse
    {
        public List<Task> tasks { get; set; }
    }
}
