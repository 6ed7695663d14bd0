// Stand-in for the namespace Games.UI.LiBao, which files import and never use.
namespace Games.UI.LiBao
{
	public static class LiBaoNamespace
	{
	}
}
