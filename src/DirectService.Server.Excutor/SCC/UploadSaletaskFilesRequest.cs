/*
 * Request for the UploadSaletaskFiles call: it sends a list of FxFileFj files and a list of
 * integer deletePrintids for one taskid, tid and printid, so additions and deletions go in the
 * same call; clientMode stays 0 unless set, and the response adds nothing.
 */
namespace DirectService.Server.Excutor.SCC
{
    using DirectService.Server.Com.ROS;
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    public sealed class UploadSaletaskFilesRequest : ITokenRequest<UploadSaletaskFilesResponse>
    {
        public string GetApiName()
        {
            return "UploadSaletaskFiles";
        }

        public string token { get; set; }
        public int taskid { get; set; }
        public string tid { get; set; }
        public int printid { get; set; }
        public List<FxFileFj> files { get; set; }
        public List<int> deletePrintids { get; set; }
        public int clientMode { get; set; } = 0;
    }
    public sealed class UploadSaletaskFilesResponse : LJResponse
    {

    }
}
