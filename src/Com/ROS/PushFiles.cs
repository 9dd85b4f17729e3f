/*
 * Sends FxFileFj records along with an operator. The request class is marked obsolete in favour of
 * UpdateFileFj, so any code that uses it compiles with a warning.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// Only the request is obsolete; PushFilesResponse below carries no attribute.
    /// </summary>
    [System.Obsolete("停用,改用UpdateFileFj")]
    public sealed class PushFilesRequest : ITokenRequest<PushFilesResponse>
    {
        public string token
        {
            get;
            set;
        }
        public string Opemp { get; set; }
        public List<FxFileFj> Files { get; set; }

        public string GetApiName()
        {
            return "PushFiles";
        }
    }

    public sealed class PushFilesResponse : LJResponse
    { 
    }
}
