// Stand-in for the namespace Games.Excel_Export, which files import and never use.
namespace Games.Excel_Export
{
	public static class Excel_ExportNamespace
	{
	}
}
