// Stand-in for the namespace Common.DataPool, which files import and never use.
namespace Common.DataPool
{
	public static class DataPoolNamespace
	{
	}
}
