// Stand-in for the namespace NGUI.UI, which files import and never use.
namespace NGUI.UI
{
	public static class UINamespace
	{
	}
}
