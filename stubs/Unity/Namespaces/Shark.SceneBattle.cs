// Stand-in for the namespace Shark.SceneBattle, which files import and never use.
namespace Shark.SceneBattle
{
	public static class SceneBattleNamespace
	{
	}
}
