/*
 * Sends FxBuyTaskRqdate date and quantity entries together with a sender cusid, a receiving
 * location given as a type and id, and a note. The ifsend flag chooses between saving only and
 * also sending a notice. The response adds no fields to LJResponse.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class ReBuytaskRqdateRequest : ITokenRequest<ReBuytaskRqdateResponse>
    {
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 发货地cusid
        /// </summary>
        public string sendcusid { get; set; }
        /// <summary>
        /// 收货地点关系类型
        /// </summary>
        public int receivereltype { get; set; }
        /// <summary>
        /// 收货地点ID
        /// </summary>
        public int receiverelid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string postscript { get; set; }
        /// <summary>
        /// 是否直接发送通知：1.直接发送 0.仅保存
        /// </summary>
        public int ifsend { get; set; }
        /// <summary>
        /// 日期数量
        /// </summary>
        public List<FxBuyTaskRqdate> reqlist { get; set; }

        /// <summary>
        /// Fixed operation name; it is the only method the request defines.
        /// </summary>
        public string GetApiName()
        {
            return "ReBuytaskRqdate";
        }

    }

    /// <summary>
    /// Empty response class, so the outcome can be read only from what LJResponse carries.
    /// </summary>
    public sealed class ReBuytaskRqdateResponse : LJResponse
    {
    }
}
