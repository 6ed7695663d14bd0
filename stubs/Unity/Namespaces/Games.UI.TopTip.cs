// Stand-in for the namespace Games.UI.TopTip, which files import and never use.
namespace Games.UI.TopTip
{
	public static class TopTipNamespace
	{
	}
}
