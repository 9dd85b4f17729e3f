/*
 * Request and response for the ConfirmBuytask call; like the price-edit confirmation it sends just
 * token, opemp and tid, and its generic argument ties it to ConfirmBuytaskResponse, which declares
 * nothing.
 */
namespace DirectService.Server.Com.ROS
{
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Data.SqlClient;
    using System.Web;

    /// <summary>
    /// 采购提交
    /// </summary>
    public sealed class ConfirmBuytaskRequest : ITokenRequest<ConfirmBuytaskResponse>
    {
        public string GetApiName()
        {
            return "ConfirmBuytask";
        }

        public string token { get; set; }
        public string opemp { get; set; }
        public string tid { get; set; }
    }
    public sealed class ConfirmBuytaskResponse : LJResponse
    {

    }
}
