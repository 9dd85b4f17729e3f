/*
 * EditSaletaskmxQtyReady request that sends a list of FxSaletaskmx detail rows under a token, so
 * several rows can be edited in one call. The response has no fields of its own.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class EditSaletaskmxQtyReadyRequest:ITokenRequest<EditSaletaskmxQtyReadyResponse>
    {
        public string token { get; set; }
        public List<FxSaletaskmx> list { get; set; }
        public string GetApiName()
        {
            return "EditSaletaskmxQtyReady";
        }
    }

    [DataContract]
    public sealed class EditSaletaskmxQtyReadyResponse : LJResponse
    {
    }
}
