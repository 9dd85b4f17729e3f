/*
 * A request with a token, a taskid and an erpuser string, paired through ITokenRequest with
 * EditErpuserResponse, which adds no members to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region EditErpuserRequest
    /// <summary>
    /// 修改送货单ERP用户
    /// </summary>
    public sealed class EditErpuserRequest : ITokenRequest<EditErpuserResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public int taskid { get; set; }
        /// <summary>
        /// erpuser is a plain string and can be null or empty; nothing here checks it.
        /// </summary>
        public string erpuser { get; set; }

        public string GetApiName()
        {
            return "EditErpuser";
        }
    }
    #endregion

    #region EditErpuserResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class EditErpuserResponse : LJResponse
    {
    }
    #endregion
}
