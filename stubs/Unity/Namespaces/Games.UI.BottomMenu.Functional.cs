// Stand-in for the namespace Games.UI.BottomMenu.Functional, which files import and never use.
namespace Games.UI.BottomMenu.Functional
{
	public static class FunctionalNamespace
	{
	}
}
