// Stand-in for the namespace Shark.Table, which files import and never use.
namespace Shark.Table
{
	public static class TableNamespace
	{
	}
}
