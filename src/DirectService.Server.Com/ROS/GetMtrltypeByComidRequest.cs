/*
 * Requests the material categories of one supplier company, identified by comid; an unset comid is
 * sent as 0.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 按供应商获取物料分类请求类
    /// </summary>
    public sealed class GetMtrltypeByComidRequest : ITokenRequest<GetMtrltypeByComidResponse>
    {
        public string token { get; set; } = null;
        public int comid { get; set; }

        public string GetApiName()
        {
            return "GetMtrltypeByComid";
        }
    }
}
