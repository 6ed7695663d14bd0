// Stand-in for the namespace GameStateData, which files import and never use.
namespace GameStateData
{
	public static class GameStateDataNamespace
	{
	}
}
