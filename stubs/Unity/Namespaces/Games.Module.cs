// Stand-in for the namespace Games.Module, which files import and never use.
namespace Games.Module
{
	public static class ModuleNamespace
	{
	}
}
