// Stand-in for the namespace Games.LogicManager, which files import and never use.
namespace Games.LogicManager
{
	public static class LogicManagerNamespace
	{
	}
}
