/*
 * Carries the SaveMtrltype call with one FxMtrltype and a token; same shape as DelMtrltypeRequest,
 * differing only in call name and reply type.
 */
using TelteVel.Net.SPI.Com;
using System;
using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class SaveMtrltypeRequest:ITokenRequest<SaveMtrltypeResponse>
    {
        public String token { get; set; }
        public FxMtrltype mtrltype { get; set; }

        #region ILJRequest 成员
        public String GetApiName()
        {
            return "SaveMtrltype";
        }
        #endregion
    }
}
