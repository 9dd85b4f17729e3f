/*
 * Carries a token and a List<int> of task ids, unlike the other requests here, which each take one
 * int taskid. DelTaskResponse adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace Norlatro.Com
{
    #region DelTaskRequest
    /// <summary>
    /// 删除订单
    /// </summary>
    public sealed class DelTaskRequest : ITokenRequest<DelTaskResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public List<int> taskids { get; set; }

        /// <summary>
        /// Returns a fixed name; taskids may be null or empty, and this type checks neither case.
        /// </summary>
        public string GetApiName()
        {
            return "DelTask";
        }
    }
    #endregion

    #region DelTaskResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class DelTaskResponse : LJResponse
    {
    }
    #endregion
}
