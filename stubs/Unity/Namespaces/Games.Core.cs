// Stand-in for the namespace Games.Core, which files import and never use.
namespace Games.Core
{
	public static class CoreNamespace
	{
	}
}
