// Stand-in for the namespace GameMain, which files import and never use.
namespace GameMain
{
	public static class GameMainNamespace
	{
	}
}
