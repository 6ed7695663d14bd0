// Stand-in for the namespace Games.LevelData, which files import and never use.
namespace Games.LevelData
{
	public static class LevelDataNamespace
	{
	}
}
