/*
 * Reply to GetMtrltypeByCustidRequest, carrying a list of FxMtrltype entries beside the LJResponse
 * members.
 */
using DirectService.Server.Com.ROS.Model;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;

namespace WelbeNex.ROS
{
    public sealed class GetMtrltypeByCustidResponse:LJResponse
    {
        public List<FxMtrltype> mtrltypeList { get; set; }
    }
}
