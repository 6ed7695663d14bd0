// Stand-in for the namespace manager, which files import and never use.
namespace manager
{
	public static class managerNamespace
	{
	}
}
