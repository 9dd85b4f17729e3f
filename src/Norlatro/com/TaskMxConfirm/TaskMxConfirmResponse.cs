using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 任务确认表明细确认
	/// </summary>
	public sealed class TaskMxConfirmResponse : LJResponse
	{
	}
}
