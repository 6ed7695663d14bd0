// Stand-in for the namespace GameData, which files import and never use.
namespace GameData
{
	public static class GameDataNamespace
	{
	}
}
