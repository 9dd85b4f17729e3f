/*
 * GetWrkgrpJdByTid request keyed by a string tid. One call returns two lists, the FxWrkgrpJd
 * records in jds and the FxSaletaskmx detail rows in mxs.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetWrkgrpJdByTidRequest:ITokenRequest<GetWrkgrpJdByTidResponse>
    {
        public string token { get; set; }
        public string tid { get; set; }
        public string GetApiName()
        {
            return "GetWrkgrpJdByTid";
        }
    }

    [DataContract]
    public sealed class GetWrkgrpJdByTidResponse : LJResponse
    {
        public List<FxWrkgrpJd> jds { get; set; }
        public List<FxSaletaskmx> mxs { get; set; }
    }
}
