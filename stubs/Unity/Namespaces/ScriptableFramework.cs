// Stand-in for the namespace ScriptableFramework, which files import and never use.
namespace ScriptableFramework
{
	public static class ScriptableFrameworkNamespace
	{
	}
}
