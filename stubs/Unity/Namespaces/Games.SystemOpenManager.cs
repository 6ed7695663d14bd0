// Stand-in for the namespace Games.SystemOpenManager, which files import and never use.
namespace Games.SystemOpenManager
{
	public static class SystemOpenManagerNamespace
	{
	}
}
