/*
 * Sends FxSptPricemx quote rows against the original number oriSN, with a note; the response has
 * no fields of its own.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;
namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// oriSN is a string while SendSaleQuote uses an int quoteid, so the two quote requests
    /// identify their documents differently.
    /// </summary>
    public sealed class SendQuoteRequest : ITokenRequest<SendQuoteResponse>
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
        /// 被修改的单据的原单号
        /// </summary>
        public string oriSN { get; set; }
        /// <summary>
        /// 备注描述
        /// </summary>
        public string postscript { get; set; }
        /// <summary>
        /// 报价明细
        /// </summary>
        public List<FxSptPricemx> mxs { get; set; }

        public string GetApiName()
        {
            return "SendQuote";
        }
    }

    public sealed class SendQuoteResponse : LJResponse
    {
    }
}
