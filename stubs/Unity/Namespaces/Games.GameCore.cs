// Stand-in for the namespace Games.GameCore, which files import and never use.
namespace Games.GameCore
{
	public static class GameCoreNamespace
	{
	}
}
