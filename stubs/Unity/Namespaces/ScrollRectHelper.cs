// Stand-in for the namespace ScrollRectHelper, which files import and never use.
namespace ScrollRectHelper
{
	public static class ScrollRectHelperNamespace
	{
	}
}
