/*
 * The reply returns only an md5 string beside the LJResponse members.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace WelbeNex.ROS.Park
{
    public sealed class PostFileResponse:LJResponse
    {
        public String md5 { get; set; }
    }
}
