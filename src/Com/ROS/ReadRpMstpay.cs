/*
 * Sends a list of string keys under a token; the response adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class ReadRpMstpayRequest : ITokenRequest<ReadRpMstpayResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// No content rule applies beyond string, so an empty or null list passes unchecked here.
        /// </summary>
        public List<string> list
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "ReadRpMstpay";
        }

    }

    public sealed class ReadRpMstpayResponse : LJResponse
    {
    }
}
