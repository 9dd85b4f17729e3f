/*
 * Pairs an AcceptOutware request with its response. The request sends a token, an sn and the
 * FxSaletaskmx detail rows in mxs. The response adds nothing beyond LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 受单发货请求
    /// </summary>
    [DataContract]
    public sealed class AcceptOutwareRequest : ITokenRequest<AcceptOutwareResponse>
    {
        public string token { get; set; }
        /// <summary>
        /// These detail rows go with the single sn below in one call.
        /// </summary>
        public List<FxSaletaskmx> mxs { get; set; }
        public string sn { get; set; }
        public string GetApiName()
        {
            return "AcceptOutware";
        }
    }

    /// <summary>
    /// 受单发货应答
    /// </summary>
    [DataContract]
    public sealed class AcceptOutwareResponse : LJResponse
    {
    }
}
