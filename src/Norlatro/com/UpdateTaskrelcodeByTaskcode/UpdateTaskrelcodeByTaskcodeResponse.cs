using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com
{
	/// <summary>
	/// 通过taskcode更新taskrelcode
	/// </summary>
	public sealed class UpdateTaskrelcodeByTaskcodeResponse : LJResponse
	{
	}
}
