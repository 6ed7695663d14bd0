// Stand-in for the namespace GCGame.Manager, which files import and never use.
namespace GCGame.Manager
{
	public static class ManagerNamespace
	{
	}
}
