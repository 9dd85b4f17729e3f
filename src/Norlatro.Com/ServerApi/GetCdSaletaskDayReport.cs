/*
 * Request and response pair for GetCdSaletaskDayReport: a token and a taskdateA to taskdateZ range
 * go out, and a list of Task records comes back.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetCdSaletaskDayReportRequest : ITokenRequest<GetCdSaletaskDayReportResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetCdSaletaskDayReport";
        }

        /// <summary>
        /// Neither end is nullable, so an unassigned end holds DateTime.MinValue.
        /// </summary>
        public DateTime taskdateA { get; set; }
        public DateTime taskdateZ { get; set; }
    }

    public sealed class GetCdSaletaskDayReportResponse : LJResponse
    {
        public List<Task> tasks { get; set; }
    }
}
