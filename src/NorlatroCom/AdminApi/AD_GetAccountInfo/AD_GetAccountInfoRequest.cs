/*
 * Looks up one account by its name, pairing the caller's token with AccountName; GetApiName
 * returns the fixed call name AD_GetAccountInfo.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 根据用户名称获取账户信息请求
	/// </summary>
	public sealed class AD_GetAccountInfoRequest : ITokenRequest<AD_GetAccountInfoResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		/// <summary>
		/// 账户名称
		/// </summary>
		public string AccountName { get; set; }
		
#region ILJRequest 成员

		public string GetApiName()
		{
			return "AD_GetAccountInfo";
		}

		#endregion
	}
}
