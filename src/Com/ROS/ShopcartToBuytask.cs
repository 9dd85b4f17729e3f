/*
 * Submits FxSaletaskmx rows for the company given by Sptcomid and gets back a buy task as both a
 * numeric Taskid and a string Tid.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class ShopcartToBuytaskRequest : ITokenRequest<ShopcartToBuytaskResponse>
    {
        public string token
        {
            get;
            set;
        }

        public int Sptcomid { get; set; }
        public List<FxSaletaskmx> List { get; set; }

        public string GetApiName()
        {
            return "ShopcartToBuytask";
        }

    }

    public sealed class ShopcartToBuytaskResponse : LJResponse
    {
        /// <summary>
        /// 采购任务单ID
        /// </summary>
        public int Taskid { get; set; }
        /// <summary>
        /// Returned alongside Taskid; RejectBuytask and UnConfirmBuytask take a string tid, while
        /// SendBuytask takes an int taskid.
        /// </summary>
        public string Tid { get; set; }
    }
}
