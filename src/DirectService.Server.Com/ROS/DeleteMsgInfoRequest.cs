/*
 * Request for the DeleteMsgInfo call that passes a list of integer msgids in one batch with the
 * token; the response adds no fields.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;

    /// <summary>
    /// 删除 消息
    /// </summary>
    public sealed class DeleteMsgInfoRequest : ITokenRequest<DeleteMsgInfoResponse>
    {
        public string GetApiName()
        {
            return "DeleteMsgInfo";
        }


        public string token { get; set; }
        public List<int> msgids { get; set; }
    }
    public sealed class DeleteMsgInfoResponse : LJResponse
    {

    }
}
