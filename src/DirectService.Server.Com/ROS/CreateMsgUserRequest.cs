/*
 * Request for the CreateMsgUser call carrying a token and a list of MsgType entries under the
 * property name type; the response declares no extra members.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using DirectService.Server.Com.ROS.Model;

    public sealed class CreateMsgUserRequest : ITokenRequest<CreateMsgUserResponse>
    {

        public string GetApiName()
        {
            return "CreateMsgUser";
        }


        public string token { get; set; }
        public List<MsgType> type { get; set; }
    }
    public sealed class CreateMsgUserResponse : LJResponse
    {

    }
}
