// Stand-in for the namespace CMD.Game, which files import and never use.
namespace CMD.Game
{
	public static class GameNamespace
	{
	}
}
