// Stand-in for the namespace hotfix.FB, which files import and never use.
namespace hotfix.FB
{
	public static class FBNamespace
	{
	}
}
