// Stand-in for the namespace Games.UI, which files import and never use.
namespace Games.UI
{
	public static class UINamespace
	{
	}
}
