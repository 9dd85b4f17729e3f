/*
 * Request that carries only a token and fetches the pending packet list, returned as FxPacket
 * entries.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取待执行列表请求类（取得所有尚未执行的包，即Packet的IfFinished=1）
    /// </summary>
    public sealed class GetSaleToDoListRequest : ITokenRequest<GetSaleToDoListResponse>
    {
        public string token { get; set; } = null;

        public string GetApiName()
        {
            return "GetSaleToDoList";
        }
    }
}
