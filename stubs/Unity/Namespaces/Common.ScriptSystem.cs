// Stand-in for the namespace Common.ScriptSystem, which files import and never use.
namespace Common.ScriptSystem
{
	public static class ScriptSystemNamespace
	{
	}
}
