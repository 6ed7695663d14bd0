// Stand-in for the namespace Battle, which files import and never use.
namespace Battle
{
	public static class BattleNamespace
	{
	}
}
