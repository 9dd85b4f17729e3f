/*
 * Response that returns the report as a single raw byte array.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得付款单报表返回类
    /// </summary>
    public sealed class GetRpMstpayDataResponse : LJResponse
    {
        public byte[] report { get; set; }
    }
}
