// Stand-in for the namespace Games.Network, which files import and never use.
namespace Games.Network
{
	public static class NetworkNamespace
	{
	}
}
