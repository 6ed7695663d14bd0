// Stand-in for the namespace Networking, which files import and never use.
namespace Networking
{
	public static class NetworkingNamespace
	{
	}
}
