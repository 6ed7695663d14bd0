// Stand-in for the namespace UnityEngine.Profiling, which files import and never use.
namespace UnityEngine.Profiling
{
	public static class ProfilingNamespace
	{
	}
}
