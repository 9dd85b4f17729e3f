/*
 * Sends the quote chosen by quoteid, with a note in postscript; the response adds nothing to
 * LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// quoteid defaults to 0 when not set, and nothing in this class rejects that value.
    /// </summary>
    public sealed class SendSaleQuoteRequest : ITokenRequest<SendSaleQuoteResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 报价单ID
        /// </summary>
        public int quoteid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string postscript { get; set; }

        public string GetApiName()
        {
            return "SendSaleQuote";
        }
    }

    public sealed class SendSaleQuoteResponse : LJResponse
    { 
    }
}
