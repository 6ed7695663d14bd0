// Stand-in for the namespace UnityEngine.Assertions.Comparers, which files import and never use.
namespace UnityEngine.Assertions.Comparers
{
	public static class ComparersNamespace
	{
	}
}
