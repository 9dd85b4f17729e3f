/*
 * Fetches relcode strings, with mode choosing which tables supply them.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得relcode数据请求类
    /// </summary>
    public sealed class GetRelcodesRequest : ITokenRequest<GetRelcodesResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// 模式，1时只返回FXRELATION表relcode
        /// 2时返回fxrelation,faxproduct,facuslist
        /// 默认2
        /// </summary>
        public int mode { get; set; }


        public string GetApiName()
        {
            return "GetRelcodes";
        }
    }
}
