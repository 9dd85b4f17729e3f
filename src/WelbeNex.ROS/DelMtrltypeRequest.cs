/*
 * Carries the DelMtrltype call, naming one FxMtrltype together with a token; the reply type is
 * DelMtrltypeResponse.
 */
using System;
using TelteVel.Net.SPI.Com;
using Norlatro.Com;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class DelMtrltypeRequest : ITokenRequest<DelMtrltypeResponse>
    {
        public String token { get; set; }
        public FxMtrltype mtrltype { get; set; }

        #region ILJRequest 成员
        public String GetApiName()
        {
            return "DelMtrltype";
        }
        #endregion
    }
}
