/*
 * Request for the DeleteMsgType call, sending a list of integer msgtypeids with the token so
 * several entries go in one call; the response declares nothing further.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// 删除 消息（type）
    /// </summary>
    public sealed class DeleteMsgTypeRequest : ITokenRequest<DeleteMsgTypeResponse>
    {

        public string GetApiName()
        {
            return "DeleteMsgType";
        }


        public string token { get; set; }
        public List<int> msgtypeids { get; set; }
    }
    public sealed class DeleteMsgTypeResponse : LJResponse
    {

    }
}
