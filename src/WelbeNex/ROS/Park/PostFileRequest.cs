/*
 * Uploads raw file bytes with a file type string; like GetFileByMd5Request it implements
 * ILJRequest yet carries a token.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace WelbeNex.ROS.Park
{
    public sealed class PostFileRequest:ILJRequest<PostFileResponse>
    {
        public String GetApiName() { return "PostFile"; }
        public String token { get; set; }

        public Byte[] filedata { get; set; }
        public String fileType { get; set; }
    }
}
