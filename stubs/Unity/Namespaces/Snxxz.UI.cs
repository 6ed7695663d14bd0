// Stand-in for the namespace Snxxz.UI, which files import and never use.
namespace Snxxz.UI
{
	public static class UINamespace
	{
	}
}
