// Stand-in for the namespace MiniJSON, which files import and never use.
namespace MiniJSON
{
	public static class MiniJSONNamespace
	{
	}
}
