// Stand-in for the namespace Games.ExploreLevel, which files import and never use.
namespace Games.ExploreLevel
{
	public static class ExploreLevelNamespace
	{
	}
}
