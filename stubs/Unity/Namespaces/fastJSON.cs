// Stand-in for the namespace fastJSON, which files import and never use.
namespace fastJSON
{
	public static class fastJSONNamespace
	{
	}
}
