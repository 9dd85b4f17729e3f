using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;
using WelbeNex.Com.Model;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【ADMIN】强制断开客户端连接，并返回断开记录响应
	/// </summary>
	public sealed class AD_KillClientsResponse : LJResponse
	{
	}
}
