// Stand-in for the namespace MuGame, which files import and never use.
namespace MuGame
{
	public static class MuGameNamespace
	{
	}
}
