/*
 * AddShopcart request that sends a list of FxMtrldef records under a token.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddShopcartRequest : ITokenRequest<AddShopcartResponse>
    {
        public string token { get; set; }
        public List<FxMtrldef> List { get; set; }

        public string GetApiName()
        {
            return "AddShopcart";
        }
    }

    [DataContract]
    public sealed class AddShopcartResponse : LJResponse
    {
        /// <summary>
        /// Integer count returned with the LJResponse fields.
        /// </summary>
        public int Cnt { get; set; }
    }
}
