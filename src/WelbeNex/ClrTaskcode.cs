/*
 * A request carrying only a token and a taskid, linked by its ITokenRequest type argument to
 * ClrTaskcodeResponse, which adds no members to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region ClrTaskcodeRequest
    /// <summary>
    /// 清除送货单
    /// </summary>
    public sealed class ClrTaskcodeRequest : ITokenRequest<ClrTaskcodeResponse>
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
        /// Returns a constant string that does not depend on taskid.
        /// </summary>
        public string GetApiName()
        {
            return "ClrTaskcode";
        }
    }
    #endregion

    #region ClrTaskcodeResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class ClrTaskcodeResponse : LJResponse
    {
    }
    #endregion
}
