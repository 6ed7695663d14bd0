// Stand-in for the namespace UnityHotfix, which files import and never use.
namespace UnityHotfix
{
	public static class UnityHotfixNamespace
	{
	}
}
