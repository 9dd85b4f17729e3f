using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 签收确认请求
	/// </summary>
	public sealed class TaskPayConfirmRequest : ITokenRequest<TaskPayConfirmResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
        /// <summary>
        /// 任务号
        /// </summary>
        public int taskid { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string opemp { get; set; }
  
        #region ILJRequest 成员

		public string GetApiName()
		{
			return "TaskPayConfirm";
		}

		#endregion
	}
}
