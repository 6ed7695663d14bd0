// Stand-in for the namespace View, which files import and never use.
namespace View
{
	public static class ViewNamespace
	{
	}
}
