// Stand-in for the namespace Games.Chat, which files import and never use.
namespace Games.Chat
{
	public static class ChatNamespace
	{
	}
}
