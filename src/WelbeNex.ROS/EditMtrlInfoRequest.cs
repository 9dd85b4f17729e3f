/*
 * Carries the EditMtrlInfo call: a token and a list of MtrlItem entries, answered by
 * EditMtrlInfoResponse.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.Models;
using DirectService.Server.Com.ROS;
using System.Collections.Generic;

namespace WelbeNex.ROS
{
    /// <summary>
    /// 修改物料信息
    /// </summary>
    public sealed class EditMtrlInfoRequest:ITokenRequest<EditMtrlInfoResponse>
    {
        #region ILJRequest 成员

        /// <summary>
        /// Returns a fixed literal; the same name comes back however many MtrlItem entries mtrls
        /// holds, including none or null.
        /// </summary>
        public string GetApiName()
        {
            return "EditMtrlInfo";
        }

        #endregion

        /// <summary>
        /// token
        /// </summary>
        public string token{get;set;}
        /// <summary>
        /// 未修改versionid的物料信息
        /// </summary>
        public List<MtrlItem> mtrls { get; set; }
    }
}
