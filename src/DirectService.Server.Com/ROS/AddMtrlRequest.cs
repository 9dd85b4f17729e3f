/*
 * AddMtrl request carrying a token and a list of FxMtrldef records, so one call can hold many
 * materials. Its response adds no fields to LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddMtrlRequest : ITokenRequest<AddMtrlResponse>
    {
        public string token { get; set; }
        public List<FxMtrldef> mtrls { get; set; }
        public string GetApiName()
        {
            return "AddMtrl";
        }
    }

    [DataContract]
    public sealed class AddMtrlResponse : LJResponse
    {
    }
}
