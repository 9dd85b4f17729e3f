/*
 * Returns the file as raw bytes together with a file type string.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace WelbeNex.ROS.Park
{
    public sealed class GetFileByMd5Response:LJResponse
    {
        public Byte[] fileData { get; set; }
        public String fileType { get; set; }
    }
}
