// Stand-in for the namespace Games.Activity, which files import and never use.
namespace Games.Activity
{
	public static class ActivityNamespace
	{
	}
}
