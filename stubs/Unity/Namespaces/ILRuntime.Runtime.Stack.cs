// Stand-in for the namespace ILRuntime.Runtime.Stack, which files import and never use.
namespace ILRuntime.Runtime.Stack
{
	public static class StackNamespace
	{
	}
}
