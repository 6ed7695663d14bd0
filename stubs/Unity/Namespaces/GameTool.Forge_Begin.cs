// Stand-in for the namespace GameTool.Forge_Begin, which files import and never use.
namespace GameTool.Forge_Begin
{
	public static class Forge_BeginNamespace
	{
	}
}
