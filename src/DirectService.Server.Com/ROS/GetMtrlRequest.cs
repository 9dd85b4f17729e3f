/*
 * Fetches material definitions under one material category; sonflag is an int rather than a bool,
 * and this type does not restrict the values it may take.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取物料信息请求类
    /// </summary>
    public sealed class GetMtrlRequest : ITokenRequest<GetMtrlResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// 物料分类id
        /// </summary>
        public int mtrltypeid { get; set; }
        /// <summary>
        /// 是否包括子类
        /// </summary>
        public int sonflag { get; set; }

        public string GetApiName()
        {
            return "GetMtrl";
        }
    }
}
