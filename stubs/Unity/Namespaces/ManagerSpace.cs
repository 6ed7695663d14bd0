// Stand-in for the namespace ManagerSpace, which files import and never use.
namespace ManagerSpace
{
	public static class ManagerSpaceNamespace
	{
	}
}
