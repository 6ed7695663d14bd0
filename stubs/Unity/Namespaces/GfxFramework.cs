// Stand-in for the namespace GfxFramework, which files import and never use.
namespace GfxFramework
{
	public static class GfxFrameworkNamespace
	{
	}
}
