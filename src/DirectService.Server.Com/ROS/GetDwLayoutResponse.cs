/*
 * Response that carries one FxUserDwlayout drawing template in addition to whatever LJResponse
 * already holds.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取图纸模版返回类
    /// </summary>
    public sealed class GetDwLayoutResponse : LJResponse
    {
        public FxUserDwlayout layout { get; set; }

        public GetDwLayoutResponse()
        {
        }
    }
}
