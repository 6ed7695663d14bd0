// Stand-in for the namespace Games.Global, which files import and never use.
namespace Games.Global
{
	public static class GlobalNamespace
	{
	}
}
