// Stand-in for the namespace GameWhole, which files import and never use.
namespace GameWhole
{
	public static class GameWholeNamespace
	{
	}
}
