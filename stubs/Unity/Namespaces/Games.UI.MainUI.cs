// Stand-in for the namespace Games.UI.MainUI, which files import and never use.
namespace Games.UI.MainUI
{
	public static class MainUINamespace
	{
	}
}
