// Stand-in for the namespace UnityEngine.Assertions, which files import and never use.
namespace UnityEngine.Assertions
{
	public static class AssertionsNamespace
	{
	}
}
