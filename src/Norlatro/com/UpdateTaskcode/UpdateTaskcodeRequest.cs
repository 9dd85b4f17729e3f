using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// ERP更新系统任务code请求
	/// </summary>
	public sealed class UpdateTaskcodeRequest : ITokenRequest<UpdateTaskcodeResponse>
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
		/// ERP中的任务编码
		/// </summary>
		public string taskcode {get;set;}
		/// <summary>
		/// 操作人
		/// </summary>
		public string opemp {get;set;}
  
        #region ILJRequest 成员

		public string GetApiName()
		{
			return "UpdateTaskcode";
		}

		#endregion
	}
}
