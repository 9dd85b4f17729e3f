/*
 * Holds what the admin disconnect call needs: the token, plus the ClientInfo list naming the
 * clients to drop; the reply is typed as AD_KillClientsResponse, and GetApiName returns the fixed
 * call name.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;
using WelbeNex.Com.Model;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【ADMIN】强制断开客户端连接，并返回断开记录请求
	/// </summary>
	public sealed class AD_KillClientsRequest : ITokenRequest<AD_KillClientsResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}
		/// <summary>
		/// 需要强制断开的客户端列表
		/// </summary>
		public List<ClientInfo> clients { get; set; }

		#region ILJRequest<AD_KillClientsResponse> 成员

		public string GetApiName()
		{
			return "AD_KillClients";
		}

		#endregion
	}
}
