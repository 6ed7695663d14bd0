// Stand-in for the namespace GameLoader.Utils, which files import and never use.
namespace GameLoader.Utils
{
	public static class UtilsNamespace
	{
	}
}
