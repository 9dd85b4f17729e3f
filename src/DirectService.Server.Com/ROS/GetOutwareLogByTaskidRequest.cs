/*
 * Requests the received-shipment log entries for one task, identified by the int taskid.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得收到出货单日志请求类
    /// </summary>
    public sealed class GetOutwareLogByTaskidRequest : ITokenRequest<GetOutwareLogByTaskidResponse>
    {
        public string token { get; set; } = null;
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "GetOutwareLogByTaskid";
        }
    }
}
