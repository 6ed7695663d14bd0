// Stand-in for the namespace com.game.Public.Message, which files import and never use.
namespace com.game.Public.Message
{
	public static class MessageNamespace
	{
	}
}
