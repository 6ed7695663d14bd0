// Stand-in for the namespace GameLogicModule, which files import and never use.
namespace GameLogicModule
{
	public static class GameLogicModuleNamespace
	{
	}
}
