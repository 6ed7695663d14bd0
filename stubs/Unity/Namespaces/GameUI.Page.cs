// Stand-in for the namespace GameUI.Page, which files import and never use.
namespace GameUI.Page
{
	public static class PageNamespace
	{
	}
}
