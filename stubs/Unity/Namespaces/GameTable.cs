// Stand-in for the namespace GameTable, which files import and never use.
namespace GameTable
{
	public static class GameTableNamespace
	{
	}
}
