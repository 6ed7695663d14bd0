// Stand-in for the namespace SPGame, which files import and never use.
namespace SPGame
{
	public static class SPGameNamespace
	{
	}
}
