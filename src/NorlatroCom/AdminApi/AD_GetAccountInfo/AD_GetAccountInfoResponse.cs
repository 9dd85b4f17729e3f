using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;
using WelbeNex.Com.Model;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 根据用户名称获取账户信息响应
	/// </summary>
	public sealed class AD_GetAccountInfoResponse : LJResponse
	{
		/// <summary>
		/// 账户信息
		/// </summary>
		public AccountInfo accountInfo { get; set; }
	}
}
