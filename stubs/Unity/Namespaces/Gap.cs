// Stand-in for the namespace Gap, which files import and never use.
namespace Gap
{
	public static class GapNamespace
	{
	}
}
