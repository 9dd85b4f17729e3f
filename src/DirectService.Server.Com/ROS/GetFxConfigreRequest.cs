/*
 * Request for the GetFxConfigre call that sends only a token, with no filter; the response returns
 * three separate lists of FxConfigureType, FxConfigureCode and FxConfigureCodemx, the same shape
 * GetFxConfigreByMtrl returns for a query.
 */
namespace DirectService.Server.Com.ROS
{
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public sealed class GetFxConfigreRequest : ITokenRequest<GetFxConfigreResponse>
    {

        public string GetApiName()
        {
            return "GetFxConfigre";
        }


        public string token { get; set; }
    }
    public sealed class GetFxConfigreResponse : LJResponse
    {


        public List<FxConfigureType> typeList { get; set; }


        public List<FxConfigureCode> codeList { get; set; }


        public List<FxConfigureCodemx> mxList { get; set; }
    }
}
