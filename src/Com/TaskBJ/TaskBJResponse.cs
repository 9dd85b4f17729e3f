using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 任务驳回响应：修改任务状态，并向客户端发回错误信息
	/// </summary>
	public sealed class TaskBJResponse : LJResponse
	{
	}
}
