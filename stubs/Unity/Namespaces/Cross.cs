// Stand-in for the namespace Cross, which files import and never use.
namespace Cross
{
	public static class CrossNamespace
	{
	}
}
