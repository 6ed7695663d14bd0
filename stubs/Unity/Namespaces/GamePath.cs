// Stand-in for the namespace GamePath, which files import and never use.
namespace GamePath
{
	public static class GamePathNamespace
	{
	}
}
