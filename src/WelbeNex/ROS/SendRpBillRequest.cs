/*
 * Sends one FxRpBill, which bundles an attachment, dates, a target user id and a read flag,
 * through the SendRpBill call under a token.
 */
using System;
using DirectService.Server.Com.ROS;
using TelteVel.Net.SPI.Com;
using WelbeNex.ROS.Model;

namespace WelbeNex.ROS
{
    public sealed class SendRpBillRequest:ITokenRequest<SendRpBillResponse>
    {
        #region ILJRequest 成员

        public String GetApiName()
        {
            return "SendRpBill";
        }

        #endregion

        /// <summary>
        /// token
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 报表对象
        /// </summary>
        public FxRpBill rpbill { get; set; }
    }
}
