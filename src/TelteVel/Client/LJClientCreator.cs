/*
 * Abstract factory whose subclasses produce a new ILJClient on demand.
 */
using TelteVel.Net.SPI.Client;

namespace TelteVel.Client
{
	public abstract class LJClientCreator
	{
		public abstract ILJClient newClient();
	}
}
