// Stand-in for the namespace Tordetix.Tools, which files import and never use.
namespace Tordetix.Tools
{
	public static class ToolsNamespace
	{
	}
}
