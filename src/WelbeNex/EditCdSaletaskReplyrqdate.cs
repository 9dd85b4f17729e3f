/*
 * A request with a token, a taskid, a replyrqdate and an opemp, paired through ITokenRequest with
 * a response that adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    #region EditCdSaletaskReplyrqdateRequest
    /// <summary>
    /// 修改市场部确认需求时间
    /// </summary>
    public sealed class EditCdSaletaskReplyrqdateRequest : ITokenRequest<EditCdSaletaskReplyrqdateResponse>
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
        /// replyrqdate is non-nullable here, although FxSaletask.replyrqdate is DateTime?, so this
        /// request cannot hold null and an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime replyrqdate { get; set; }
        public string opemp { get; set; }

        public string GetApiName()
        {
            return "EditCdSaletaskReplyrqdate";
        }
    }
    #endregion

    #region EditCdSaletaskReplyrqdateResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class EditCdSaletaskReplyrqdateResponse : LJResponse
    {
    }
    #endregion
}
