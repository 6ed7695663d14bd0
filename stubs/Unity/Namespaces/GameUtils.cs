// Stand-in for the namespace GameUtils, which files import and never use.
namespace GameUtils
{
	public static class GameUtilsNamespace
	{
	}
}
