/*
 * Request for the DeleteMsgUser call; unlike CreateMsgUser its MsgType list is named typeList, so
 * code filling either request must use that request's own property name.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using DirectService.Server.Com.ROS.Model;

    using System.Collections.Generic;
    using System.Web;

    public sealed class DeleteMsgUserRequest : ITokenRequest<DeleteMsgUserResponse>
    {

        public string GetApiName()
        {
            return "DeleteMsgUser";
        }


        public string token { get; set; }


        public List<MsgType> typeList { get; set; }
    }
    public sealed class DeleteMsgUserResponse : LJResponse
    {



    }
}
