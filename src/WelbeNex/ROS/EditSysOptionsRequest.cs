/*
 * Carries the EditSysOptions call with two FxSysOption lists under one token; FxSysOption has a
 * nullable scid, so each entry may or may not name a company.
 */
using DirectService.Server.Com.ROS;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;
using WelbeNex.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class EditSysOptionsRequest:ITokenRequest<EditSysOptionsResponse>
    {
        #region ILJRequest 成员

        public string GetApiName()
        {
            return "EditSysOptions";
        }

        #endregion

        /// <summary>
        /// token
        /// </summary>
        public string token{get;set;}
        /// <summary>
        /// 系统选项集合
        /// </summary>
        public List<FxSysOption> optionList { get; set; }
        /// <summary>
        /// Same element type as optionList but sent as a separate list.
        /// </summary>
        public List<FxSysOption> scidOptionList { get; set; }
    }
}
