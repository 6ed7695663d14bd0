// Stand-in for the namespace GameCore, which files import and never use.
namespace GameCore
{
	public static class GameCoreNamespace
	{
	}
}
