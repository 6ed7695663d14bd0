// Stand-in for the namespace UI.FileBrowser.Demos, which files import and never use.
namespace UI.FileBrowser.Demos
{
	public static class DemosNamespace
	{
	}
}
