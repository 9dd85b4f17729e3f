/*
 * CreateMsgType request that sends one MsgType record in type under a token. The response declares
 * no members beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class CreateMsgTypeRequest : ITokenRequest<CreateMsgTypeResponse>
    {
        #region ILJRequest 成员
        public string GetApiName()
        {
            return "CreateMsgType";
        }

        public string token { get; set; }

        public MsgType type { get; set; }
        #endregion
    }

    [DataContract]
    public sealed class CreateMsgTypeResponse : LJResponse
    {
    }
}
