// Stand-in for the namespace ILRuntime.Other, which files import and never use.
namespace ILRuntime.Other
{
	public static class OtherNamespace
	{
	}
}
