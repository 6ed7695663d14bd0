// Stand-in for the namespace ResoureceModule, which files import and never use.
namespace ResoureceModule
{
	public static class ResoureceModuleNamespace
	{
	}
}
