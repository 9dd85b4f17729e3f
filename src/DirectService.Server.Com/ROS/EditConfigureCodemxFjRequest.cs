/*
 * Sends one file's raw bytes for the EditConfigureCodemxFj call, keyed by the integers comid,
 * pzid_erp, printid and fxmtrlid together with fileName and fileType; the response carries back a
 * single filemd5 string.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Data.SqlClient;

    public sealed class EditConfigureCodemxFjRequest : ITokenRequest<EditConfigureCodemxFjResponse>
    {


        public string GetApiName()
        {
            return "EditConfigureCodemxFj";
        }

        public string token { get; set; }
        public int comid { get; set; }
        public int pzid_erp { get; set; }
        public int printid { get; set; }
        public int fxmtrlid { get; set; }
        public string fileName { get; set; }
        public string fileType { get; set; }
        public byte[] fileData { get; set; }
    }
    public sealed class EditConfigureCodemxFjResponse : LJResponse
    {
        public string filemd5 { get; set; }
    }
}
