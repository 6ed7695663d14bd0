// Stand-in for the namespace HedgehogTeam.EasyTouch, which files import and never use.
namespace HedgehogTeam.EasyTouch
{
	public static class EasyTouchNamespace
	{
	}
}
