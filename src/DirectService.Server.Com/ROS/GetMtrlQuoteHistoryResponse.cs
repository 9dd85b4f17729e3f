/*
 * Response that returns the FxQuoteMx lines of the material's quote history.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某物料历史报价返回类
    /// </summary>
    public sealed class GetMtrlQuoteHistoryResponse : LJResponse
    {
        public List<FxQuoteMx> list { get; set; }
    }
}
