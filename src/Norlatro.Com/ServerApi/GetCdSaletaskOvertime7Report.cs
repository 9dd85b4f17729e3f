/*
 * Request and response pair for GetCdSaletaskOvertime7Report: the request carries a token, a
 * daysBefore count and an erpuser value, and the response returns a list of Task records.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;

namespace Norlatro.Com
{
    public sealed class GetCdSaletaskOvertime7ReportRequest : ITokenRequest<GetCdSaletaskOvertime7ReportResponse>
    {
        public string token { get; set; }
        /// <summary>
        /// daysBefore is an int, so it is 0 unless the caller assigns it.
        /// </summary>
        public int daysBefore { get; set; }

        public string erpuser { get; set; }

        public string GetApiName()
        {
            return "GetCdSaletaskOvertime7Report";
        }
    }

    public sealed class GetCdSaletaskOvertime7ReportResponse : LJResponse
    {
        public List<Task> tasks { get; set; }
    }
}
