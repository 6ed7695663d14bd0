// Stand-in for the namespace Common.Message, which files import and never use.
namespace Common.Message
{
	public static class MessageNamespace
	{
	}
}
