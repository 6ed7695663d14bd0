// Stand-in for the namespace Games.Dungeon, which files import and never use.
namespace Games.Dungeon
{
	public static class DungeonNamespace
	{
	}
}
