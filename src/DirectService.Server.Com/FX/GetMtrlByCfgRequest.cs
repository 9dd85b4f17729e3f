/*
 * Defines the GetMtrlByCfg call. The request sends a token and two integer selectors, flag and
 * type. The response returns a list of FxMtrldef records on top of LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetMtrlByCfgRequest:ITokenRequest<GetMtrlByCfgResponse>
    {
        public string token { get; set; }
        public int flag { get; set; }
        public int type { get; set; }

        public string GetApiName()
        {
            return "GetMtrlByCfg";
        }
    }

    [DataContract]
    public sealed class GetMtrlByCfgResponse : LJResponse
    {
        public List<FxMtrldef> list { get; set; }
    }
}
