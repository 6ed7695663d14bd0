// Stand-in for the namespace Games.FavourState, which files import and never use.
namespace Games.FavourState
{
	public static class FavourStateNamespace
	{
	}
}
