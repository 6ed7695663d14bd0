// Stand-in for the namespace Scripts.UI, which files import and never use.
namespace Scripts.UI
{
	public static class UINamespace
	{
	}
}
