using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 提退请求
	/// </summary>
	public sealed class TaskTHRequest : ITokenRequest<TaskTHResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		/// <summary>
		/// 任务号
		/// </summary>
		public int taskid {get;set;}
		/// <summary>
		/// 采购员编码
		/// </summary>
		public string price_emp {get;set;}
		/// <summary>
		/// 退回原因
		/// </summary>
		public string replydscrp {get;set;}
        
        #region ILJRequest 成员

		public string GetApiName()
		{
			return "TaskTH";
		}

		#endregion
	}
}
