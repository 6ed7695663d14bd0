// Stand-in for the namespace GameMessageHandler, which files import and never use.
namespace GameMessageHandler
{
	public static class GameMessageHandlerNamespace
	{
	}
}
