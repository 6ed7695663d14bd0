// Stand-in for the namespace Games.MainPlayer, which files import and never use.
namespace Games.MainPlayer
{
	public static class MainPlayerNamespace
	{
	}
}
