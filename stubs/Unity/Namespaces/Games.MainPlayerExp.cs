// Stand-in for the namespace Games.MainPlayerExp, which files import and never use.
namespace Games.MainPlayerExp
{
	public static class MainPlayerExpNamespace
	{
	}
}
