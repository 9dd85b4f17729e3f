using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 任务确认表系统确认请求
	/// </summary>
	public sealed class TaskConfirmRequest : ITokenRequest<TaskConfirmResponse>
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
		/// 确认者编码
		/// </summary>
		public string confirmemp {get;set;}
		/// <summary>
		/// erp操作员
		/// </summary>
		public string erpuser {get;set;}

		#region ILJRequest 成员

		public string GetApiName()
		{
			return "TaskConfirm";
		}

		#endregion
	}
}
