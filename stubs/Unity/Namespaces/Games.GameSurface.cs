// Stand-in for the namespace Games.GameSurface, which files import and never use.
namespace Games.GameSurface
{
	public static class GameSurfaceNamespace
	{
	}
}
