// Stand-in for the namespace common.tools, which files import and never use.
namespace common.tools
{
	public static class toolsNamespace
	{
	}
}
