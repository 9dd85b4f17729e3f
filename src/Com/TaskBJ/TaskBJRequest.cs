using System;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 任务驳回请求：修改任务状态，并向客户端发回错误信息
	/// </summary>
	public sealed class TaskBJRequest : ITokenRequest<TaskBJResponse>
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
		/// 接口采购员编码
		/// </summary>
		public string price_emp {get;set;}
		/// <summary>
		/// 退回原因回复时间
		/// </summary>
		public DateTime replyrqdate {get;set;}
		/// <summary>
		/// 退回原因回复内容
		/// </summary>
		public string replydscrp {get;set;}
		/// <summary>
		/// 文件信息，详见返回参数fjbacks
		/// </summary>
		public List<TaskFJ> fjs {get;set;}
		/// <summary>
		/// 文件回传数据
		/// </summary>
		public List<TaskFJBack> fjbacks {get;set;}

		
		#region ILJRequest 成员

		public string GetApiName()
		{
			return "TaskBJ";
		}

		#endregion
	}
}
