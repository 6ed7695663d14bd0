// Stand-in for the namespace FB_Message, which files import and never use.
namespace FB_Message
{
	public static class FB_MessageNamespace
	{
	}
}
