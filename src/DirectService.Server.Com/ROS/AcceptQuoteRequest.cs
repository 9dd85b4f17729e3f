/*
 * AcceptQuote request carrying a token, an sn, a Fiebrelcode string and two integer settings, Mode
 * and Audit. The response returns one new bill code.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AcceptQuoteRequest:ITokenRequest<AcceptQuoteResponse>
    {
        public string token { get; set; }
        public string sn { get; set; }
        public string Fiebrelcode { get; set; }
        public int Mode { get; set; }
        public int Audit { get; set; }
        public string GetApiName()
        {
            return "AcceptQuote";
        }
    }

    [DataContract]
    public sealed class AcceptQuoteResponse : LJResponse
    {
        /// <summary>
        /// This string is the only field the response adds to LJResponse.
        /// </summary>
        public string NewBillcode { get; set; }
    }
}
