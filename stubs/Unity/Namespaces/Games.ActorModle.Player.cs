// Stand-in for the namespace Games.ActorModle.Player, which files import and never use.
namespace Games.ActorModle.Player
{
	public static class PlayerNamespace
	{
	}
}
