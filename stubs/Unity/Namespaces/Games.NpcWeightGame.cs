// Stand-in for the namespace Games.NpcWeightGame, which files import and never use.
namespace Games.NpcWeightGame
{
	public static class NpcWeightGameNamespace
	{
	}
}
