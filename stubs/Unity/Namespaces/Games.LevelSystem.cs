// Stand-in for the namespace Games.LevelSystem, which files import and never use.
namespace Games.LevelSystem
{
	public static class LevelSystemNamespace
	{
	}
}
