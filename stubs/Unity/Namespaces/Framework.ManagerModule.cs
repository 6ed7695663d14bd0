// Stand-in for the namespace Framework.ManagerModule, which files import and never use.
namespace Framework.ManagerModule
{
	public static class ManagerModuleNamespace
	{
	}
}
