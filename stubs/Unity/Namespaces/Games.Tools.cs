// Stand-in for the namespace Games.Tools, which files import and never use.
namespace Games.Tools
{
	public static class ToolsNamespace
	{
	}
}
