// Stand-in for the namespace GCGame.UI, which files import and never use.
namespace GCGame.UI
{
	public static class UINamespace
	{
	}
}
