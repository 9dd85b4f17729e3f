/*
 * AddLjmail sends one LjmailMsg header in Msg together with its LjmailMsgMx detail rows in Mxs.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddLjmailRequest : ITokenRequest<AddLjmailResponse>
    {
        public string token { get; set; }
        public LjmailMsg Msg { get; set; }
        public List<LjmailMsgMx> Mxs { get; set; }

        public string GetApiName()
        {
            return "AddLjmail";
        }
    }

    [DataContract]
    public sealed class AddLjmailResponse : LJResponse
    {
        /// <summary>
        /// Integer id handed back by the call alongside the LJResponse fields.
        /// </summary>
        public int Msgid { get; set; }

    }
}
