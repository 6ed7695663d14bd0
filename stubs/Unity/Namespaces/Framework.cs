// Stand-in for the namespace Framework, which files import and never use.
namespace Framework
{
	public static class FrameworkNamespace
	{
	}
}
