// Stand-in for the namespace Games.TableData, which files import and never use.
namespace Games.TableData
{
	public static class TableDataNamespace
	{
	}
}
