// Stand-in for the namespace Games.Battle, which files import and never use.
namespace Games.Battle
{
	public static class BattleNamespace
	{
	}
}
