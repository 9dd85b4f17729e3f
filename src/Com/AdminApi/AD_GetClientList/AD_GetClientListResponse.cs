using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;
using WelbeNex.Com.Model;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【服务端管理】获取客户端连接列表响应
	/// </summary>
	public sealed class AD_GetClientListResponse : LJResponse
	{
		/// <summary>
		/// 客户端连接列表
		/// </summary>
		public List<ClientInfo> clients { get; set; }
	}
}
