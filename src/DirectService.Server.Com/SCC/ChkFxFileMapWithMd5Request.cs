/*
 * Request for the ChkFxFileMapWithMd5 call: a batch of md5 strings goes out in one call with the
 * token, and the response returns retList, which is also a plain list of strings.
 */
namespace DirectService.Server.Com.SCC
{
    using DirectService.Server.Com.ROS;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public sealed class ChkFxFileMapWithMd5Request : ITokenRequest<ChkFxFileMapWithMd5Response>
    {
        public string token { get; set; }
        public List<string> md5s { get; set; }

        public string GetApiName()
        {
            return "ChkFxFileMapWithMd5";
        }
    }

    public sealed class ChkFxFileMapWithMd5Response : LJResponse
    {
        public List<string> retList { get; set; }
    }
}
