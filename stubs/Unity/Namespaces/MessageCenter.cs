// Stand-in for the namespace MessageCenter, which files import and never use.
namespace MessageCenter
{
	public static class MessageCenterNamespace
	{
	}
}
