// Stand-in for the namespace GameLoader, which files import and never use.
namespace GameLoader
{
	public static class GameLoaderNamespace
	{
	}
}
