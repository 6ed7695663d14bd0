// Stand-in for the namespace Games.LegendFriend, which files import and never use.
namespace Games.LegendFriend
{
	public static class LegendFriendNamespace
	{
	}
}
