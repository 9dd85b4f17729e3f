/*
 * A request and response pair. The request holds a token and a list of Cust, and its ITokenRequest
 * type argument ties it to AddCustsResponse. AddCustsResponse adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Collections.Generic;

namespace Norlatro.Com
{
    #region AddCustsRequest
    /// <summary>
    /// 批量增加客户
    /// </summary>
    public sealed class AddCustsRequest : ITokenRequest<AddCustsResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 客户信息
        /// </summary>
        public List<Cust> custs { get; set; }

        /// <summary>
        /// Returns a constant, so the result does not depend on token or custs, even when custs is
        /// null or empty.
        /// </summary>
        public string GetApiName()
        {
            return "AddCusts";
        }
    }
    #endregion

    #region AddCustsResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class AddCustsResponse : LJResponse
    {
    }
    #endregion
}
