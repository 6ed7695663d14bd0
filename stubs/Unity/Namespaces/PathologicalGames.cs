// Stand-in for the namespace PathologicalGames, which files import and never use.
namespace PathologicalGames
{
	public static class PathologicalGamesNamespace
	{
	}
}
