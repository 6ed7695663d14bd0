// Stand-in for the namespace ILRuntime.CLR.Method, which files import and never use.
namespace ILRuntime.CLR.Method
{
	public static class MethodNamespace
	{
	}
}
