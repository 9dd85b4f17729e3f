/*
 * AddWrkgrpJd request carrying a token and a list of FxWrkgrpJd records, so many can be sent in
 * one call. The response adds nothing to LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddWrkgrpJdRequest : ITokenRequest<AddWrkgrpJdResponse>
    {
        public string token { get; set; }
        public List<FxWrkgrpJd> jds { get; set; }
        public string GetApiName()
        {
            return "AddWrkgrpJd";
        }
    }

    [DataContract]
    public sealed class AddWrkgrpJdResponse : LJResponse
    {
    }
}
