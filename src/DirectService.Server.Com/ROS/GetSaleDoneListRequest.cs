/*
 * Request that carries only a token and asks for the completed packet list, returned as FxPacket
 * entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取成交列表请求类（取得已经处理的，发出或接收到的包，根据日期，即Packet的IfFinished=3）
    /// </summary>
    public sealed class GetSaleDoneListRequest : ITokenRequest<GetSaleDoneListResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetSaleDoneList";
        }
    }
}
