// Stand-in for the namespace Games.UI.TipsManager, which files import and never use.
namespace Games.UI.TipsManager
{
	public static class TipsManagerNamespace
	{
	}
}
