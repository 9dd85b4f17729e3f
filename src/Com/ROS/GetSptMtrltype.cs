/*
 * Token-only request whose response lists FxMtrltype records; unlike the BySptcomid variant, it
 * sends no company filter.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetSptMtrltypeRequest : ITokenRequest<GetSptMtrltypeResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed operation name for this request and response pair.
        /// </summary>
        public string GetApiName()
        {
            return "GetSptMtrltype";
        }

    }

    public sealed class GetSptMtrltypeResponse : LJResponse
    {
        /// <summary>
        /// 材料类别
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxMtrltype> mtrltypes { get; set; }
    }
}
