// Stand-in for the namespace Framework.Manager, which files import and never use.
namespace Framework.Manager
{
	public static class ManagerNamespace
	{
	}
}
