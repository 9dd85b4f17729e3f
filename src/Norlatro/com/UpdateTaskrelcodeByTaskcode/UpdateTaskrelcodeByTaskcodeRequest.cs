/*
 * Bundles the caller's token, an operator code and a list of Task models into one batch request,
 * answered by UpdateTaskrelcodeByTaskcodeResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 通过taskcode更新taskrelcode
	/// </summary>
	public sealed class UpdateTaskrelcodeByTaskcodeRequest : ITokenRequest<UpdateTaskrelcodeByTaskcodeResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		/// <summary>
		/// 操作人
		/// </summary>
		public string opemp {get;set;}
		/// <summary>
		/// 任务集合
		/// </summary>
		public List<Task> Tasks { get; set; }
  
        #region ILJRequest 成员

		/// <summary>
		/// The name is the class name without its Request suffix, as in every request shown here.
		/// </summary>
		public string GetApiName()
		{
			return "UpdateTaskrelcodeByTaskcode";
		}

		#endregion
	}
}
