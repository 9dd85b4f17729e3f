/*
 * Carries the EditMtrlDscrp call for one material chosen by fxmtrlid, with a short description, a
 * detailed description and FxFileFj attachment entries. Its descrp and detail match, by name and
 * type, the fields GetMtrlDscrpResponse returns, so values read through GetMtrlDscrp map field for
 * field onto this request. Because fxmtrlid is a plain int, it holds 0 until assigned.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using System;
using System.Collections.Generic;

namespace WelbeNex.ROS
{
    public sealed class EditMtrlDscrpRequest:ITokenRequest<EditMtrlDscrpResponse>
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "EditMtrlDscrp";
        }

        #endregion

        /// <summary>
        /// token
        /// </summary>
        public string token{get;set;}
         /// <summary>
        /// 目标物料的MtrlID
        /// </summary>
        public int fxmtrlid { get; set; }
        /// <summary>
        /// 简短描述
        /// </summary>
        public string descrp { get; set; }
        /// <summary>
        /// 详细描述
        /// </summary>
        public string detail { get; set; }
        /// <summary>
        /// 附件描述
        /// </summary>
        public List<FxFileFj> files { get; set; }
    }
}
