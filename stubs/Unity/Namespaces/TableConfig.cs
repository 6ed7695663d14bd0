// Stand-in for the namespace TableConfig, which files import and never use.
namespace TableConfig
{
	public static class TableConfigNamespace
	{
	}
}
