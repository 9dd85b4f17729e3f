/*
 * Request for GetFxConfigreByMtrl, which adds a free-form query string to the token; its response
 * has the same three lists as GetFxConfigreResponse, typeList, codeList and mxList, holding
 * FxConfigureType, FxConfigureCode and FxConfigureCodemx records.
 */
namespace DirectService.Server.Com.ROS
{
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Data.SqlClient;


    public sealed class GetFxConfigreByMtrlRequest : ITokenRequest<GetFxConfigreByMtrlResponse>
    {

        public string GetApiName()
        {
            return "GetFxConfigreByMtrl";
        }


        public string token { get; set; }

        public string query { get; set; }

    }
    public sealed class GetFxConfigreByMtrlResponse : LJResponse
    {


        public List<FxConfigureType> typeList { get; set; }


        public List<FxConfigureCode> codeList { get; set; }


        public List<FxConfigureCodemx> mxList { get; set; }
    }
}
