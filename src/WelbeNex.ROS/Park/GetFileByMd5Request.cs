/*
 * Fetches a file by its MD5 string; implements ILJRequest, not ITokenRequest, yet still carries a
 * token.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace WelbeNex.ROS.Park
{
    public sealed class GetFileByMd5Request:ILJRequest<GetFileByMd5Response>
    {
        public String GetApiName() { return "GetFileByMd5"; }
        public String token { get; set; }
        public String md5 { get; set; }
    }
}
