/*
 * Requests every user of one partner, picked by relation type and relid; both are plain ints, so
 * this type does not enforce the SysConstants values named in their summaries, and an unset field
 * is sent as 0.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 查询某合作方所有用户请求类
    /// </summary>
    public sealed class GetPartnerUsersByRelidRequest : ITokenRequest<GetPartnerUsersByRelidResponse>
    {
        public string token { get; set; } = null;
        /// <summary>
        /// 请传入SysConstants.RelTypeCust
        /// 或者SysConstants.RelTypeSpt
        /// </summary>
        public int relationtype { get; set; }
        /// <summary>
        /// 请传入某供应商或客户之RelId
        /// </summary>
        public int relid { get; set; }

        public string GetApiName()
        {
            return "GetPartnerUsersByRelid";
        }
    }
}
