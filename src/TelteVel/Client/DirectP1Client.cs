/*
 * Factory that opens a new TCP connection to a fixed host and port on each call and wraps the
 * connection's stream in a P1Client.
 */
using TelteVel.Net.SPI.Client;
using System.Net;
using System.Net.Sockets;
using TelteVel.IP;

namespace TelteVel.Client
{
	public sealed class DirectP1ClientCreator : LJClientCreator
	{
		string _url;
		int _port;
		
		public DirectP1ClientCreator(string url, int port)
		{
			_url = url;
			_port = port;
		}
		
		IPAddress _ip = null;

		public override ILJClient newClient()
		{
			// The address is resolved only on the first call and reused by every later one.
			if( _ip == null )
			{
				_ip = IPUtils.GetURLIPv4(_url,"");
			}
			TcpClient tc = new TcpClient();
			tc.Connect(_ip , _port );
			return new P1Client(tc.GetStream());
		}
	}
}
