using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 驳回返修响应
	/// </summary>
	public sealed class TaskReturnResponse : LJResponse
	{
	}
}
