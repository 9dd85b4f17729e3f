/*
 * DownloadPicFiles sends a list of FxFileFj records and gets back a second FxFileFj list in
 * RetList. The request and the response each carry their own list.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class DownloadPicFilesRequest : ITokenRequest<DownloadPicFilesResponse>
    {
        public string token { get; set; }

        public List<FxFileFj> List { get; set; }

        public string GetApiName()
        {
            return "DownloadPicFiles";
        }
    }

    [DataContract]
    public sealed class DownloadPicFilesResponse : LJResponse
    {
        public List<FxFileFj> RetList { get; set; }
    }
}
