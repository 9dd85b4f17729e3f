/*
 * AddMtrltype request carrying a token and a list of FxMtrltype records, so several types travel
 * in one call. Its response declares no members beyond LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddMtrltypeRequest : ITokenRequest<AddMtrltypeResponse>
    {
        public string token { get; set; }
        public List<FxMtrltype> mtrltypes { get; set; }
        public string GetApiName()
        {
            return "AddMtrltype";
        }
    }

    [DataContract]
    public sealed class AddMtrltypeResponse : LJResponse
    {
    }
}
