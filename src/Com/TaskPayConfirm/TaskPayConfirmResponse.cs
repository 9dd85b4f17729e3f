using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 签收确认响应
	/// </summary>
	public sealed class TaskPayConfirmResponse : LJResponse
	{
		/// <summary>
		/// 签收天数
		/// </summary>
		public int days { get; set; }
	}
}
