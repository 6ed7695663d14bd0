// Stand-in for the namespace GCGame.Table, which files import and never use.
namespace GCGame.Table
{
	public static class TableNamespace
	{
	}
}
