// Stand-in for the namespace FB, which files import and never use.
namespace FB
{
	public static class FBNamespace
	{
	}
}
