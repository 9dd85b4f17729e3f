/*
 * Reads the two description texts of one material, chosen by fxmtrlid, through the GetMtrlDscrp
 * call; the same material id field appears in EditMtrlDscrpRequest for writing them back.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using System;

namespace WelbeNex.ROS
{
    public sealed class GetMtrlDscrpRequest:ITokenRequest<GetMtrlDscrpResponse>
    {

        #region ILJRequest 成员
        public String GetApiName()
        {
            return "GetMtrlDscrp";
        }
        #endregion

        /// <summary>
        /// token
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 目标物料的MtrlID
        /// </summary>
        public int fxmtrlid { get; set; }
    }
}
