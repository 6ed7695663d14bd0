// Stand-in for the namespace GameCmd, which files import and never use.
namespace GameCmd
{
	public static class GameCmdNamespace
	{
	}
}
