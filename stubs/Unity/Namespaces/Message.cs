// Stand-in for the namespace Message, which files import and never use.
namespace Message
{
	public static class MessageNamespace
	{
	}
}
