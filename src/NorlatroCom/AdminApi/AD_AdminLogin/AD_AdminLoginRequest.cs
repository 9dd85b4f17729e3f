/*
 * Admin login request that implements ILJRequest directly, unlike the token requests beside it, so
 * it carries no token; it sends a user id string and a password instead.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 管理员登录请求
	/// </summary>
	public sealed class AD_AdminLoginRequest :  ILJRequest<AD_AdminLoginResponse>
	{
		/// <summary>
		/// 密码
		/// </summary>
		public string password {get;set;}
		/// <summary>
		/// 用户编号
		/// </summary>
		public string userid { get; set; }

		#region ILJRequest<AD_AdminLoginResponse> 成员

		public string GetApiName()
		{
			return "AD_AdminLogin";
		}
		#endregion
	}
}
