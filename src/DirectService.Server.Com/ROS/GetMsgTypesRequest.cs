/*
 * GetMsgTypes request that holds only a token, with no filter or paging. Its response returns the
 * MsgType list in types.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetMsgTypesRequest : ITokenRequest<GetMsgTypesResponse>
    {
        #region ILJRequest 成员
        public string GetApiName()
        {
            return "GetMsgTypes";
        }

        public string token { get; set; }
        #endregion
    }

    [DataContract]
    public sealed class GetMsgTypesResponse : LJResponse
    {
        public List<MsgType> types { get; set; }
    }
}
