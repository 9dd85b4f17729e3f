/*
 * Request and response pair for GetErpuserDayReport: a token and an outmxDateA to outmxDateZ range
 * go out, and a list of Task records comes back.
 */
using TelteVel.Net.SPI.Com;
using System;
using System.Collections.Generic;
using Norlatro.Com.Model;

namespace Norlatro.Com
{
    public sealed class GetErpuserDayReportRequest : ITokenRequest<GetErpuserDayReportResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetErpuserDayReport";
        }

        /// <summary>
        /// Both bounds are non-nullable, so an unassigned bound is DateTime.MinValue.
        /// </summary>
        public DateTime outmxDateA { get; set; }
        public DateTime outmxDateZ { get; set; }
    }

    public sealed class GetErpuserDayReportResponse : LJResponse
    {
        public List<Task> tasks { get; set; }
    }
}
