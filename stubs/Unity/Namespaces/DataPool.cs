// Stand-in for the namespace DataPool, which files import and never use.
namespace DataPool
{
	public static class DataPoolNamespace
	{
	}
}
