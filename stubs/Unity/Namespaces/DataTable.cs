// Stand-in for the namespace DataTable, which files import and never use.
namespace DataTable
{
	public static class DataTableNamespace
	{
	}
}
