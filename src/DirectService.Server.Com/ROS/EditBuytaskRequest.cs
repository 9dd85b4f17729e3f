/*
 * Request for the EditBuytask call that sends one FxSaletask header together with two detail
 * lists, taskmxs and itemmxs, plus token and opemp, so header and details travel in a single call;
 * the response adds nothing.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using DirectService.Server.Com.ROS.Model;

    /// <summary>
    /// 采购方编辑采购单
    /// </summary>
    public sealed class EditBuytaskRequest : ITokenRequest<EditBuytaskResponse>
    {
        public string token { get; set; }
        public string opemp { get; set; }
        public FxSaletask task { get; set; }
        public List<FxSaletaskmx> taskmxs { get; set; }
        public List<FxSaletaskItemMx> itemmxs { get; set; }
        public string GetApiName()
        {
            return "EditBuytask";
        }
    }
    public sealed class EditBuytaskResponse : LJResponse
    {

    }
}
