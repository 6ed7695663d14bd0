// Stand-in for the namespace Games.MessageTip, which files import and never use.
namespace Games.MessageTip
{
	public static class MessageTipNamespace
	{
	}
}
