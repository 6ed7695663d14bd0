// Stand-in for the namespace ILRuntime.CLR.Utils, which files import and never use.
namespace ILRuntime.CLR.Utils
{
	public static class UtilsNamespace
	{
	}
}
