// Stand-in for the namespace GfxModule, which files import and never use.
namespace GfxModule
{
	public static class GfxModuleNamespace
	{
	}
}
