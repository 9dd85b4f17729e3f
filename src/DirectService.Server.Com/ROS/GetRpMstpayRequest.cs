/*
 * Requests the payment documents whose dates fall between dateA and dateZ; an unset DateTime bound
 * is sent as DateTime.MinValue.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得付款单请求类
    /// </summary>
    public sealed class GetRpMstpayRequest : ITokenRequest<GetRpMstpayResponse>
    {
        public string token { get; set; } = null;
        public DateTime dateA { get; set; }
        public DateTime dateZ { get; set; }

        public string GetApiName()
        {
            return "GetRpMstpay";
        }
    }
}
