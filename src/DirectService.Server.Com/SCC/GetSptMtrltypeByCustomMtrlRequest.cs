/*
 * Request for the GetSptMtrltypeByCustomMtrl call; the request holds nothing but the token, with
 * no other parameters, and the response returns a list of FxMtrltype records.
 */
namespace DirectService.Server.Com.SCC
{
    using DirectService.Server.Com.ROS;
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public sealed class GetSptMtrltypeByCustomMtrlRequest : ITokenRequest<GetSptMtrltypeByCustomMtrlResponse>
    {
        public string token { get; set; }

        public string GetApiName()
        {
            return "GetSptMtrltypeByCustomMtrl";
        }
    }

    public sealed class GetSptMtrltypeByCustomMtrlResponse : LJResponse
    {
        public List<FxMtrltype> mtrltypes { get; set; }
    }
}
