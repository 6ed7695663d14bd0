// Stand-in for the namespace Common.Utility, which files import and never use.
namespace Common.Utility
{
	public static class UtilityNamespace
	{
	}
}
