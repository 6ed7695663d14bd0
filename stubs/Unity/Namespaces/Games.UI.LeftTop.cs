// Stand-in for the namespace Games.UI.LeftTop, which files import and never use.
namespace Games.UI.LeftTop
{
	public static class LeftTopNamespace
	{
	}
}
