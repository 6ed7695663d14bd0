// Stand-in for the namespace KSFramework, which files import and never use.
namespace KSFramework
{
	public static class KSFrameworkNamespace
	{
	}
}
