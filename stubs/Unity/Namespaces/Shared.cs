// Stand-in for the namespace Shared, which files import and never use.
namespace Shared
{
	public static class SharedNamespace
	{
	}
}
