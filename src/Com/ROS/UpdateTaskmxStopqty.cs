/*
 * Stops a quantity on one detail line: tid picks the document, printid picks the line and stopqty
 * gives the amount, together with a reason and an operator. The response adds no fields.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// stopqty is a decimal, so fractional quantities are allowed, and no check here rejects zero,
    /// negative or oversized amounts.
    /// </summary>
    public sealed class UpdateTaskmxStopqtyRequest : ITokenRequest<UpdateTaskmxStopqtyResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 采购单凭证号
        /// </summary>
        public string tid { get; set; }
        /// <summary>
        /// 采购单明细ID
        /// </summary>
        public int printid { get; set; }
        /// <summary>
        /// 终止数量
        /// </summary>
        public decimal stopqty { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string opemp { get; set; }

        public string GetApiName()
        {
            return "UpdateTaskmxStopqty";
        }
    }

    public sealed class UpdateTaskmxStopqtyResponse : LJResponse
    {
    }
}
