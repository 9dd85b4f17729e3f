/*
 * GetAllMtrltype request that holds only a token, with no filter of any kind. Its response returns
 * the FxMtrltype list in mtrltypes.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetAllMtrltypeRequest : ITokenRequest<GetAllMtrltypeResponse>
    {
        public string token { get; set; }
        public string GetApiName()
        {
            return "GetAllMtrltype";
        }
    }

    [DataContract]
    public sealed class GetAllMtrltypeResponse : LJResponse
    {
        public List<FxMtrltype> mtrltypes { get; set; }
    }
}
