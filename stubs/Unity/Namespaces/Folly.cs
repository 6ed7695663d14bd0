// Stand-in for the namespace Folly, which files import and never use.
namespace Folly
{
	public static class FollyNamespace
	{
	}
}
