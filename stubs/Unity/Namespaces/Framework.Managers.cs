// Stand-in for the namespace Framework.Managers, which files import and never use.
namespace Framework.Managers
{
	public static class ManagersNamespace
	{
	}
}
