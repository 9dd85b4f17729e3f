/*
 * A request with a token, a taskid and three strings: opemp, msgtype and logmsg. Its ITokenRequest
 * type argument pairs it with AddTaskLogResponse, which adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    #region AddTaskLogRequest
    /// <summary>
    /// 增加订单日志
    /// </summary>
    public sealed class AddTaskLogRequest : ITokenRequest<AddTaskLogResponse>
    {
        /// <summary>
        /// 口令
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public int taskid { get; set; }
        public string opemp { get; set; }
        /// <summary>
        /// msgtype is a free string, and no set of allowed values is defined here.
        /// </summary>
        public string msgtype { get; set; }
        public string logmsg { get; set; }

        public string GetApiName()
        {
            return "AddTaskLog";
        }
    }
    #endregion

    #region AddTaskLogResponse
    /// <summary>
    /// 返回
    /// </summary>
    public sealed class AddTaskLogResponse : LJResponse
    {
    }
    #endregion
}
