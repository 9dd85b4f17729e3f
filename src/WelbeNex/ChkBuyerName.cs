using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region ChkBuyerNameRequest
    /// <summary>
    /// 检查联系人
    /// </summary>
    public sealed class ChkBuyerNameRequest : ITokenRequest<ChkBuyerNameResponse>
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
        /// 联系人
        /// </summary>
        public string buyerName { get; set; }

        public string GetApiName()
        {
            return "ChkBuyerName";
        }
    }
    #endregion

    #region ChkBuyerNameResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class ChkBuyerNameResponse : LJResponse
    {
        /// <summary>
        /// 记录数
        /// </summary>
        public int cnt { get; set; }
    }
    #endregion
}
