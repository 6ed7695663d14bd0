// Stand-in for the namespace Games.UI.UIDotween, which files import and never use.
namespace Games.UI.UIDotween
{
	public static class UIDotweenNamespace
	{
	}
}
