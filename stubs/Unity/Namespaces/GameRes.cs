// Stand-in for the namespace GameRes, which files import and never use.
namespace GameRes
{
	public static class GameResNamespace
	{
	}
}
