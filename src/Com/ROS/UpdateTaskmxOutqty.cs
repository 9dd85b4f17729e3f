/*
 * Sends FxSaletaskmx rows with the acting employee for the UpdateTaskmxOutqty operation; the
 * response has no fields of its own.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class UpdateTaskmxOutqtyRequest : ITokenRequest<UpdateTaskmxOutqtyResponse>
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
        /// 操作职员cusid
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// Reuses FxSaletaskmx; this class does not state which of its fields the update reads.
        /// </summary>
        public List<FxSaletaskmx> list { get; set; }

        public string GetApiName()
        {
            return "UpdateTaskmxOutqty";
        }
    }

    public sealed class UpdateTaskmxOutqtyResponse : LJResponse
    { 
    }
}
