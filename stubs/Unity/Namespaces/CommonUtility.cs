// Stand-in for the namespace CommonUtility, which files import and never use.
namespace CommonUtility
{
	public static class CommonUtilityNamespace
	{
	}
}
