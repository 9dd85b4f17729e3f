/*
 * Pairs a request carrying a token, a sendcusid string and two integer fields with a response that
 * lists FxBuyTaskRqdate items.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetBuytaskRqdateRequest : ITokenRequest<GetBuytaskRqdateResponse>
    {
        public string token { get; set; }
        public string sendcusid { get; set; }
        /// <summary>
        /// Both integers are value types, so an unset one reads as 0 and cannot be told apart from
        /// an explicit 0.
        /// </summary>
        public int receivereltype { get; set; }
        public int receiverelid { get; set; }

        public string GetApiName()
        {
            return "GetBuytaskRqdate";
        }
    }

    [DataContract]
    public sealed class GetBuytaskRqdateResponse : LJResponse
    {
        public List<FxBuyTaskRqdate> List { get; set; }
    }
}
