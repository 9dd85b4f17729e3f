/*
 * Uses the same four integer keys as EditConfigureCodemxFjRequest but sends no file data; the
 * response returns only fileName, fileType and filemd5, while the bytes themselves come from
 * GetFileDataByMd5Request given an md5 string.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Data.SqlClient;

    public sealed class GetConfigureCodemxFjRequest : ITokenRequest<GetConfigureCodemxFjResponse>
    {


        public string GetApiName()
        {
            return "GetConfigureCodemxFj";
        }

        public string token { get; set; }
        public int comid { get; set; }
        public int pzid_erp { get; set; }
        public int printid { get; set; }
        public int fxmtrlid { get; set; }
    }
    public sealed class GetConfigureCodemxFjResponse : LJResponse
    {
        public string fileName { get; set; }
        public string fileType { get; set; }
        public string filemd5 { get; set; }
    }
}
