// Stand-in for the namespace Utility, which files import and never use.
namespace Utility
{
	public static class UtilityNamespace
	{
	}
}
