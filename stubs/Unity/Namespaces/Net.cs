// Stand-in for the namespace Net, which files import and never use.
namespace Net
{
	public static class NetNamespace
	{
	}
}
