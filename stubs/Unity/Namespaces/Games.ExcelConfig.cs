// Stand-in for the namespace Games.ExcelConfig, which files import and never use.
namespace Games.ExcelConfig
{
	public static class ExcelConfigNamespace
	{
	}
}
