// Stand-in for the namespace KSFramework.Core, which files import and never use.
namespace KSFramework.Core
{
	public static class CoreNamespace
	{
	}
}
