/*
 * Carries the SetMtrltypesWithMtrls call, pairing a list of MtrlItem entries with a list of
 * FxMtrltype entries under one token. It has the same layout as SetMtrltypesWithCustsRequest
 * except that materials take the place of customer companies.
 */
using System;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;

using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;
using DirectService.Server.Com.Models;

namespace WelbeNex.ROS
{
    public sealed class SetMtrltypesWithMtrlsRequest : ITokenRequest<SetMtrltypesWithMtrlsResponse>
    {

        #region ILJRequest 成员
        public String GetApiName()
        {
            return "SetMtrltypesWithMtrls";
        }
        /// <summary>
        /// 权限令牌
        /// </summary>
        public String token { get; set; }
        /// <summary>
        /// 型号列表
        /// </summary>
        public List<MtrlItem> mtrlList { get; set; }
        /// <summary>
        /// 物料分类列表
        /// </summary>
        public List<FxMtrltype> typeList { get; set; }
        #endregion
    }
}
