/*
 * Requests material types by a customer company id through the GetMtrltypeByCustid call; the reply
 * lists FxMtrltype entries.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;
using System;

namespace WelbeNex.ROS
{
    public sealed class GetMtrltypeByCustidRequest:ITokenRequest<GetMtrltypeByCustidResponse>
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "GetMtrltypeByCustid";
        }

        #endregion
        public String token { get; set; }
        /// <summary>
        /// 客户
        /// </summary>
        public Int32 custcomid { get; set; }
    }
}
