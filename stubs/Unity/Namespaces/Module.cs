// Stand-in for the namespace Module, which files import and never use.
namespace Module
{
	public static class ModuleNamespace
	{
	}
}
