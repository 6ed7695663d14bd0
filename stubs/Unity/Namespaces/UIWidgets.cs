// Stand-in for the namespace UIWidgets, which files import and never use.
namespace UIWidgets
{
	public static class UIWidgetsNamespace
	{
	}
}
