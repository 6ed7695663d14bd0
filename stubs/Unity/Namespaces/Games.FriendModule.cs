// Stand-in for the namespace Games.FriendModule, which files import and never use.
namespace Games.FriendModule
{
	public static class FriendModuleNamespace
	{
	}
}
