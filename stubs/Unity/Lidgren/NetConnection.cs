// Stand-in for Lidgren.Network's NetConnection: a connection to a remote peer (the files only hold one).
namespace Lidgren.Network
{
	public class NetConnection
	{
	}
}
