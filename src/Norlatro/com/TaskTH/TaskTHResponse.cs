using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 提退响应
	/// </summary>
	public sealed class TaskTHResponse : LJResponse
	{
	}
}
