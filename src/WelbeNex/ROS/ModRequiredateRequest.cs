/*
 * Carries the ModRequiredate call: an operator name, one FxSaletask order and a list of its
 * FxSaletaskmx detail lines, under a token. Nothing in the class checks that the entries in
 * taskmxs belong to task.
 */
using TelteVel.Net.SPI.Com;
using System;
using System.Collections.Generic;
using DirectService.Server.Com.ROS.Model;
using DirectService.Server.Com.ROS;

namespace WelbeNex.ROS
{
    public sealed class ModRequiredateRequest:ITokenRequest<ModRequiredateResponse>
   
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "ModRequiredate";
        }

        #endregion

        /// <summary>
        /// 权限令牌
        /// </summary>
        public String token { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public String opemp { get; set; }
        /// <summary>
        /// 订单
        /// </summary>
        public FxSaletask task { get; set; }
        /// <summary>
        /// 订单明细
        /// </summary>
        public List<FxSaletaskmx> taskmxs { get; set; }
    }
}
