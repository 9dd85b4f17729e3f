/*
 * Carries the SetMtrltypesWithCusts call, pairing a list of FxCompany customers with a list of
 * FxMtrltype entries under one token; the reply, SetMtrltypesWithCustsResponse, adds nothing
 * beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;
using System;
using System.Collections.Generic;


namespace WelbeNex.ROS
{
    public sealed class SetMtrltypesWithCustsRequest : ITokenRequest<SetMtrltypesWithCustsResponse>
    {

        #region ILJRequest 成员
        /// <summary>
        /// Returns a fixed literal regardless of either list.
        /// </summary>
        public String GetApiName()
        {
            return "SetMtrltypesWithCusts";
        }
        /// <summary>
        /// 权限令牌
        /// </summary>
        public String token { get; set; }
        /// <summary>
        /// 客户列表
        /// </summary>
        public List<FxCompany> custList { get; set; }
        /// <summary>
        /// 物料分类列表
        /// </summary>
        public List<FxMtrltype> typeList { get; set; }
        #endregion
    }
}
