// Stand-in for the namespace Games.Player, which files import and never use.
namespace Games.Player
{
	public static class PlayerNamespace
	{
	}
}
