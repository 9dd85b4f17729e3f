/*
 * AddPrdpf request carrying a token and a list of FxPrdpf records to submit in one call. The
 * response has no fields beyond LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddPrdpfRequest : ITokenRequest<AddPrdpfResponse>
    {
        public string token { get; set; }
        public List<FxPrdpf> prdpfs { get; set; }
        public string GetApiName()
        {
            return "AddPrdpf";
        }
    }

    [DataContract]
    public sealed class AddPrdpfResponse : LJResponse
    {
    }
}
