// Stand-in for the namespace Games.MessageTipSystem, which files import and never use.
namespace Games.MessageTipSystem
{
	public static class MessageTipSystemNamespace
	{
	}
}
