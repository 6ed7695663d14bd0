// Stand-in for the namespace ILRuntime.Runtime, which files import and never use.
namespace ILRuntime.Runtime
{
	public static class RuntimeNamespace
	{
	}
}
