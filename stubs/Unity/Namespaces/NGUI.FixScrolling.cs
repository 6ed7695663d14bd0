// Stand-in for the namespace NGUI.FixScrolling, which files import and never use.
namespace NGUI.FixScrolling
{
	public static class FixScrollingNamespace
	{
	}
}
