// Stand-in for the namespace Games.ShareBattle, which files import and never use.
namespace Games.ShareBattle
{
	public static class ShareBattleNamespace
	{
	}
}
