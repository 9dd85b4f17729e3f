/*
 * Pairs a feedback request with a response that adds no members to LJResponse. The request carries
 * a token, four free strings and a list of FxBuyTaskMx items.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class FeedbackBuytaskRequest : ITokenRequest<FeedbackBuytaskResponse>
    {
        public string token { get; set; }
        public string orisn { get; set; }
        public string redscrp { get; set; }
        public string redscrp2 { get; set; }
        public string postscript { get; set; }
        public List<FxBuyTaskMx> mxs { get; set; }
        public string GetApiName()
        {
            // The name is a constant and does not depend on any of the request's field values.
            return "FeedbackBuytask";
        }
    }

    [DataContract]
    public sealed class FeedbackBuytaskResponse : LJResponse
    {

    }
}
