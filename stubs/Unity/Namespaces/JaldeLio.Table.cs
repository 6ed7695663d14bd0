// Stand-in for the namespace JaldeLio.Table, which files import and never use.
namespace JaldeLio.Table
{
	public static class TableNamespace
	{
	}
}
