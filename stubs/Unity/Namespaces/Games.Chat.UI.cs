// Stand-in for the namespace Games.Chat.UI, which files import and never use.
namespace Games.Chat.UI
{
	public static class UINamespace
	{
	}
}
