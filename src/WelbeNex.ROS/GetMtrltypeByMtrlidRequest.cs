/*
 * Requests material types for one material, given by fxmtrlid, through the GetMtrltypeByMtrlid
 * call; the reply returns them as a list, not a single entry.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;
using System;

namespace WelbeNex.ROS
{
    public sealed class GetMtrltypeByMtrlidRequest:ITokenRequest<GetMtrltypeByMtrlidResponse>
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "GetMtrltypeByMtrlid";
        }

        #endregion
        public String token { get; set; }
        /// <summary>
        /// 目标物料的MtrlID
        /// </summary>
        public int fxmtrlid { get; set; }
    }
}
