/*
 * A request carrying a token and one int cusid, paired through ITokenRequest with DelCustResponse,
 * which adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region DelCustRequest
    /// <summary>
    /// 删除客户
    /// </summary>
    public sealed class DelCustRequest : ITokenRequest<DelCustResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public int cusid { get; set; }

        /// <summary>
        /// Returns a fixed name; the request names one record by cusid, which reads 0 if never set.
        /// </summary>
        public string GetApiName()
        {
            return "DelCust";
        }
    }
    #endregion

    #region DelCustResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class DelCustResponse : LJResponse
    {
    }
    #endregion
}
