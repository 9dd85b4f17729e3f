/*
 * Reply to GetMtrltypeByMtrlidRequest; same shape as GetMtrltypeByCustidResponse, a list of
 * FxMtrltype entries.
 */
using DirectService.Server.Com.ROS.Model;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;

namespace WelbeNex.ROS
{
    public sealed class GetMtrltypeByMtrlidResponse:LJResponse
    {
        public List<FxMtrltype> mtrltypeList { get; set; }
    }
}
