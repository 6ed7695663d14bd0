// Stand-in for the namespace GameUI, which files import and never use.
namespace GameUI
{
	public static class GameUINamespace
	{
	}
}
