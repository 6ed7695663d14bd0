// Stand-in for the namespace Functions.ActivityCenter, which files import and never use.
namespace Functions.ActivityCenter
{
	public static class ActivityCenterNamespace
	{
	}
}
