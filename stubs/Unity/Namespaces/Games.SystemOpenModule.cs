// Stand-in for the namespace Games.SystemOpenModule, which files import and never use.
namespace Games.SystemOpenModule
{
	public static class SystemOpenModuleNamespace
	{
	}
}
