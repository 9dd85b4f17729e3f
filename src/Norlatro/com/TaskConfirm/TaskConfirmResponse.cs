using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 任务确认表系统确认响应
	/// </summary>
	public sealed class TaskConfirmResponse : LJResponse
	{
	}	
}
