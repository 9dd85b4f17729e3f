/*
 * Sends a buy task in a single call. The task field holds one FxSaletask header and taskmxs holds
 * its FxSaletaskmx detail rows. The empty response leaves any result to LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddBuytaskRequest:ITokenRequest<AddBuytaskResponse>
    {
        public string token { get; set; }
        public FxSaletask task { get; set; }
        public List<FxSaletaskmx> taskmxs { get; set; }
        public string GetApiName()
        {
            return "AddBuytask";
        }
    }

    [DataContract]
    public sealed class AddBuytaskResponse : LJResponse
    {

    }
}
