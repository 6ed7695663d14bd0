// Stand-in for the namespace Games.GamePlay, which files import and never use.
namespace Games.GamePlay
{
	public static class GamePlayNamespace
	{
	}
}
