// Stand-in for the namespace Games.UI.BottomMenu, which files import and never use.
namespace Games.UI.BottomMenu
{
	public static class BottomMenuNamespace
	{
	}
}
