/*
 * GetTaskFjListByTid request that looks up by the same string tid used elsewhere for tasks. The
 * response returns a list of FxSaletaskFj records.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;


namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetTaskFjListByTidRequest : ITokenRequest<GetTaskFjListByTidResponse>
    {
        public string token { get; set; }
        public string tid { get; set; }

        public string GetApiName()
        {
            return "GetTaskFjListByTid";
        }
    }

    [DataContract]
    public sealed class GetTaskFjListByTidResponse : LJResponse
    {
        public List<FxSaletaskFj> list { get; set; }
    }
}
