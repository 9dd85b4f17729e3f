/*
 * GetBuytaskmx request that names one buy task by its integer taskid. The response returns that
 * task's FxSaletaskmx detail rows in mxs.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetBuytaskmxRequest:ITokenRequest<GetBuytaskmxResponse>
    {
        public string token { get; set; }
        public int taskid { get; set; }
        public string GetApiName()
        {
            return "GetBuytaskmx";
        }
    }

    [DataContract]
    public sealed class GetBuytaskmxResponse : LJResponse
    {
        public List<FxSaletaskmx> mxs { get; set; }
    }
}
