/*
 * GetTaskByTid request that looks up a task by a tid string rather than an integer id. The
 * response returns a single FxSaletask.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetTaskByTidRequest:ITokenRequest<GetTaskByTidResponse>
    {
        public string token { get; set; }
        public string tid { get; set; }
        public string GetApiName()
        {
            return "GetTaskByTid";
        }
    }

    [DataContract]
    public sealed class GetTaskByTidResponse : LJResponse
    {
        public FxSaletask task { get; set; }
    }
}
