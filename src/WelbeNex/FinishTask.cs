/*
 * A request holding just a token and a taskid, paired through its ITokenRequest argument with
 * FinishTaskResponse, an empty subclass of LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region FinishTaskRequest
    /// <summary>
    /// 完成订单
    /// </summary>
    public sealed class FinishTaskRequest : ITokenRequest<FinishTaskResponse>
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
        /// Returns a fixed name regardless of taskid.
        /// </summary>
        public string GetApiName()
        {
            return "FinishTask";
        }
    }
    #endregion

    #region FinishTaskResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class FinishTaskResponse : LJResponse
    {
    }
    #endregion
}
