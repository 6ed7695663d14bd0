// Stand-in for the namespace Common.MyGrid, which files import and never use.
namespace Common.MyGrid
{
	public static class MyGridNamespace
	{
	}
}
