// Stand-in for the namespace GameLogic, which files import and never use.
namespace GameLogic
{
	public static class GameLogicNamespace
	{
	}
}
