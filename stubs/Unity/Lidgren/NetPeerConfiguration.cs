// Stand-in for Lidgren.Network's NetPeerConfiguration: the settings of a network peer (the files only hold one).
namespace Lidgren.Network
{
	public class NetPeerConfiguration
	{
		public NetPeerConfiguration(string appIdentifier) { AppIdentifier = appIdentifier; }

		public string AppIdentifier { get; private set; }
	}
}
