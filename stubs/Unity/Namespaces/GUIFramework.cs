// Stand-in for the namespace GUIFramework, which files import and never use.
namespace GUIFramework
{
	public static class GUIFrameworkNamespace
	{
	}
}
