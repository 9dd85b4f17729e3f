/*
 * The request is typed through ITokenRequest to AddTaskResponse, which adds no members of its own
 * to LJResponse. It carries a token, header fields whose names match FxSaletask, a list of TaskFJ
 * attachments, and the two ints confirm and taskid.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    #region AddTaskRequest
    /// <summary>
    /// 增加订单
    /// </summary>
    public sealed class AddTaskRequest : ITokenRequest<AddTaskResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        public string tid { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public string cus_rep { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string cus_tele { get; set; }
        public string cus_address { get; set; }
        public string freight { get; set; }
        public string freight_tele { get; set; }
        public string buyer_name { get; set; }
        public string buyer_tele { get; set; }
        /// <summary>
        /// requiredate is DateTime?, as on FxSaletask, so it can be left null.
        /// </summary>
        public DateTime? requiredate { get; set; }
        public string temp1 { get; set; }
        public string temp2 { get; set; }
        public string temp3 { get; set; }
        public string temp4 { get; set; }
        public string temp5 { get; set; }
        public string temp6 { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public List<TaskFJ> fjs { get; set; }
        /// <summary>
        /// confirm and taskid are plain ints, so when not set they are 0 rather than absent.
        /// </summary>
        public int confirm { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public int taskid { get; set; }

        /// <summary>
        /// Returns the same constant for every instance, whatever the field values are.
        /// </summary>
        public string GetApiName()
        {
            return "AddTask";
        }
    }
    #endregion

    #region AddTaskResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class AddTaskResponse : LJResponse
    {
    }
    #endregion
}
