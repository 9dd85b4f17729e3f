/*
 * Rejects the document identified by sn, with the reason in Postscript; the response has no fields
 * of its own.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// The reason property is spelled Postscript with a capital P, unlike postscript in
    /// RejectOutware, so code that copies between the two must use each spelling.
    /// </summary>
    public sealed class RejectQuoteRequest : ITokenRequest<RejectQuoteResponse>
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
        /// 原单号SN
        /// </summary>
        public string sn { get; set; }
        /// <summary>
        /// 驳回原因
        /// </summary>
        public string Postscript { get; set; }

        public string GetApiName()
        {
            return "RejectQuote";
        }

    }

    public sealed class RejectQuoteResponse : LJResponse
    {        
    }
}
