// Stand-in for the namespace Server, which files import and never use.
namespace Server
{
	public static class ServerNamespace
	{
	}
}
