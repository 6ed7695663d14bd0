// Stand-in for the namespace Games.UI.FullScreenDialog, which files import and never use.
namespace Games.UI.FullScreenDialog
{
	public static class FullScreenDialogNamespace
	{
	}
}
