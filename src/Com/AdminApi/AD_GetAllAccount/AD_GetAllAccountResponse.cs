using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;
using WelbeNex.Com.Model;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【ADMIN】获取所有账号的信息响应
	/// </summary>
	public sealed class AD_GetAllAccountResponse : LJResponse
	{
		/// <summary>
		/// 账户列表
		/// </summary>
		public List<AccountInfo> accounts { get; set; }
		/// <summary>
		/// 客户端总数
		/// </summary>
		public int clientCount { get; set; }
		/// <summary>
		/// 当前模式
		/// </summary>
		public string currentMode { get; set; }
	}
}
