/*
 * Carries only the caller's token for the admin call that lists every account; GetApiName returns
 * the fixed name that labels this call.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【ADMIN】获取所有账号的信息请求
	/// </summary>
	public sealed class AD_GetAllAccountRequest : ITokenRequest<AD_GetAllAccountResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		
#region ILJRequest 成员

		public string GetApiName()
		{
			return "AD_GetAllAccount";
		}

		#endregion
	}
}
