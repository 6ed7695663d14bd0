// Stand-in for the namespace GameWealth, which files import and never use.
namespace GameWealth
{
	public static class GameWealthNamespace
	{
	}
}
