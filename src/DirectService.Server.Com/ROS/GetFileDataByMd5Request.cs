/*
 * Request for the GetFileDataByMd5 call: a token and an md5 string go out, and the response
 * carries the file content as a byte array.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    public sealed class GetFileDataByMd5Request : ITokenRequest<GetFileDataByMd5Response>
    {
        public string token { get; set; }
        public string md5 { get; set; }

        public string GetApiName()
        {
            return "GetFileDataByMd5";
        }
    }
    public sealed class GetFileDataByMd5Response : LJResponse
    {
        public byte[] filedata { get; set; }
    }

}
