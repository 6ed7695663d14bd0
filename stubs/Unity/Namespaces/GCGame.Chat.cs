// Stand-in for the namespace GCGame.Chat, which files import and never use.
namespace GCGame.Chat
{
	public static class ChatNamespace
	{
	}
}
