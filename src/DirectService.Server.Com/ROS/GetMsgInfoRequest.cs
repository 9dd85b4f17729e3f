/*
 * GetMsgInfo request that names one message type by its integer msgtypeid. The response returns
 * the matching Message records in info.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetMsgInfoRequest : ITokenRequest<GetMsgInfoResponse>
    {
        #region ILJRequest 成员
        public string GetApiName()
        {
            return "GetMsgInfo";
        }

        public string token { get; set; }

        public int msgtypeid { get; set; }
        #endregion
    }

    [DataContract]
    public sealed class GetMsgInfoResponse : LJResponse
    {
        public List<Message> info { get; set; }
    }
}
