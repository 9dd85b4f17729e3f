/*
 * Request for the GetMsgtypeByCustid call, sending one integer custcomid with the token; the
 * response carries msgtypeList, a list of the same MsgType type that CreateMsgUser and
 * DeleteMsgUser send.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Web;
    using DirectService.Server.Com.ROS.Model;

    public sealed class GetMsgtypeByCustidRequest : ITokenRequest<GetMsgtypeByCustidResponse>
    {
        public string GetApiName()
        {
            return "GetMsgtypeByCustid";
        }


        public string token { get; set; }

        public int custcomid { get; set; }
    }
    public sealed class GetMsgtypeByCustidResponse : LJResponse
    {
        public List<MsgType> msgtypeList { get; set; }
    }
}
