// Stand-in for the namespace GameLoader.LogicManager, which files import and never use.
namespace GameLoader.LogicManager
{
	public static class LogicManagerNamespace
	{
	}
}
