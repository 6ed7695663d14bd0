// Stand-in for the namespace Games.Utility, which files import and never use.
namespace Games.Utility
{
	public static class UtilityNamespace
	{
	}
}
