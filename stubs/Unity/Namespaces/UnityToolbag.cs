// Stand-in for the namespace UnityToolbag, which files import and never use.
namespace UnityToolbag
{
	public static class UnityToolbagNamespace
	{
	}
}
