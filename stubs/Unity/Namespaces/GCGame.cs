// Stand-in for the namespace GCGame, which files import and never use.
namespace GCGame
{
	public static class GCGameNamespace
	{
	}
}
