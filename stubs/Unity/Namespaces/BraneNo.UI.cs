// Stand-in for the namespace BraneNo.UI, which files import and never use.
namespace BraneNo.UI
{
	public static class UINamespace
	{
	}
}
