/*
 * AddQuote sends a quote as one FxQuote header in main plus its FxQuoteMx detail rows in mx. The
 * response adds nothing to LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddQuoteRequest:ITokenRequest<AddQuoteResponse>
    {
        public string token { get; set; }
        public FxQuote main { get; set; }
        public List<FxQuoteMx> mx { get; set; }
        public string GetApiName()
        {
            return "AddQuote";
        }
    }

    [DataContract]
    public sealed class AddQuoteResponse : LJResponse
    {

    }
}
