/*
 * Request for the GetMsgCustsByTypeid call, keyed by a single integer typeid, whose response
 * returns custList, a list of FxCompany records; GetMsgtypeByCustid instead takes a custcomid and
 * returns MsgType entries.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Web;
    using DirectService.Server.Com.ROS.Model;

    public sealed class GetMsgCustsByTypeidRequest : ITokenRequest<GetMsgCustsByTypeidResponse>
    {

        public string GetApiName()
        {
            return "GetMsgCustsByTypeid";
        }


        public int typeid { get; set; }


        public string token { get; set; }
    }
    public sealed class GetMsgCustsByTypeidResponse : LJResponse
    {


        public List<FxCompany> custList { get; set; }



    }
}
