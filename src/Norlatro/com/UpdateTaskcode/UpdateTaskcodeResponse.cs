using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// ERP更新系统任务code响应
	/// </summary>
	public sealed class UpdateTaskcodeResponse : LJResponse
	{
	}
}
