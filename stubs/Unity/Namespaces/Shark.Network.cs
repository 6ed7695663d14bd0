// Stand-in for the namespace Shark.Network, which files import and never use.
namespace Shark.Network
{
	public static class NetworkNamespace
	{
	}
}
