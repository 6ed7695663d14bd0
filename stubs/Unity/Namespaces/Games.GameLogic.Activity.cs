// Stand-in for the namespace Games.GameLogic.Activity, which files import and never use.
namespace Games.GameLogic.Activity
{
	public static class ActivityNamespace
	{
	}
}
