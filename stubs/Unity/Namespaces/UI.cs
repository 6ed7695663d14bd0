// Stand-in for the namespace UI, which files import and never use.
namespace UI
{
	public static class UINamespace
	{
	}
}
