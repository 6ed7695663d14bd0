// Stand-in for the namespace Game.UI.Tips, which files import and never use.
namespace Game.UI.Tips
{
	public static class TipsNamespace
	{
	}
}
