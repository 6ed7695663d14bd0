// Stand-in for the namespace GameUI.Compose, which files import and never use.
namespace GameUI.Compose
{
	public static class ComposeNamespace
	{
	}
}
