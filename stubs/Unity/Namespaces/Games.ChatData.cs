// Stand-in for the namespace Games.ChatData, which files import and never use.
namespace Games.ChatData
{
	public static class ChatDataNamespace
	{
	}
}
