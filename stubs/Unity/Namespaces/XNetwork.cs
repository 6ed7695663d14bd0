// Stand-in for the namespace XNetwork, which files import and never use.
namespace XNetwork
{
	public static class XNetworkNamespace
	{
	}
}
