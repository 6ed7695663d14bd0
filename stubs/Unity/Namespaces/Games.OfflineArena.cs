// Stand-in for the namespace Games.OfflineArena, which files import and never use.
namespace Games.OfflineArena
{
	public static class OfflineArenaNamespace
	{
	}
}
