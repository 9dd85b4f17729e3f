/*
 * Request for the EditWrkgrpJd call: a list of FxWrkgrpJd entries travels under one integer taskid
 * and printid pair, along with token and opemp, and the response declares nothing.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using DirectService.Server.Com.ROS.Model;

    /// <summary>
    /// 添加分选进度
    /// </summary>
    public sealed class EditWrkgrpJdRequest : ITokenRequest<EditWrkgrpJdResponse>
    {
        public string token { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }
        public string opemp { get; set; }
        public List<FxWrkgrpJd> list { get; set; }
        public string GetApiName()
        {
            return "EditWrkgrpJd";
        }
    }
    public sealed class EditWrkgrpJdResponse : LJResponse
    {

    }
}
