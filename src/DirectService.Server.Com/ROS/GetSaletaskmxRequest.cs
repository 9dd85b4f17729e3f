/*
 * Fetches the detail rows of one order, identified by the int taskid, and returns them as
 * FxSaletaskmx entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某采购单明细请求类
    /// </summary>
    public sealed class GetSaletaskmxRequest : ITokenRequest<GetSaletaskmxResponse>
    {
        public string token { get; set; } = null;
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "GetSaletaskmx";
        }
    }
}
