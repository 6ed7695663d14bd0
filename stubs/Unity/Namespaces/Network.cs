// Stand-in for the namespace Network, which files import and never use.
namespace Network
{
	public static class NetworkNamespace
	{
	}
}
