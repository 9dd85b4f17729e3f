/*
 * Extends LJResponse with one added field: the token string returned by the admin login.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 管理员登录响应
	/// </summary>
	public sealed class AD_AdminLoginResponse : LJResponse 
	{
		public string token { get; set; }
	}
}
