/*
 * Wraps the caller's token and the integer id of the task being returned; the reply is typed as
 * TaskReturnResponse, and GetApiName returns the fixed call name.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 驳回返修请求
	/// </summary>
	public sealed class TaskReturnRequest : ITokenRequest<TaskReturnResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		/// <summary>
		/// 任务号
		/// </summary>
		public int taskid {get;set;}
        
        #region ILJRequest 成员

		public string GetApiName()
		{
			return "TaskReturn";
		}

		#endregion
	}
}
