// Stand-in for the namespace Games.ActivityManager, which files import and never use.
namespace Games.ActivityManager
{
	public static class ActivityManagerNamespace
	{
	}
}
