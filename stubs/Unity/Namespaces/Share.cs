// Stand-in for the namespace Share, which files import and never use.
namespace Share
{
	public static class ShareNamespace
	{
	}
}
