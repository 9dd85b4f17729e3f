/*
 * Submits edited FxSaletaskmx rows with a note; the response has no fields of its own.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// FxSaletaskmx is also the row type in ShopcartToBuytask and UpdateTaskmxOutqty, so a change
    /// to it affects all three requests.
    /// </summary>
    public sealed class SendOutwareMxRequest : ITokenRequest<SendOutwareMxResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string postscript { get; set; }
        /// <summary>
        /// 修改材料
        /// </summary>
        public List<FxSaletaskmx> mxs { get; set; }

        public string GetApiName()
        {
            return "SendOutwareMx";
        }
    }

    public sealed class SendOutwareMxResponse : LJResponse
    { 
    }
}
