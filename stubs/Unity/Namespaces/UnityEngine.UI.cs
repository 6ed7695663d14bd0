// Stand-in for the namespace UnityEngine.UI, which files import and never use.
namespace UnityEngine.UI
{
	public static class UINamespace
	{
	}
}
