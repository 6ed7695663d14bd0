// Stand-in for the namespace Games.LaunchMgr, which files import and never use.
namespace Games.LaunchMgr
{
	public static class LaunchMgrNamespace
	{
	}
}
