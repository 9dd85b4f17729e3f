/*
 * Requests customers by a type id through the GetCustsByTypeid call; the paired
 * GetCustsByTypeidResponse returns them as a list of FxCompany.
 */
using System;
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS.Model;
using Norlatro.Com;

namespace WelbeNex.ROS
{
    public sealed class GetCustsByTypeidRequest:ITokenRequest<GetCustsByTypeidResponse>
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "GetCustsByTypeid";
        }
        #endregion

        /// <summary>
        /// id
        /// </summary>
        public Int32 typeid { get; set; }
        /// <summary>
        /// 权限令牌
        /// </summary>
        public String token { get; set; }
    }
}
