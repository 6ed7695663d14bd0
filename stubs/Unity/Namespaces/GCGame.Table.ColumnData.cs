// Stand-in for the namespace GCGame.Table.ColumnData, which files import and never use.
namespace GCGame.Table.ColumnData
{
	public static class ColumnDataNamespace
	{
	}
}
