// Stand-in for the namespace ILRuntime.CLR.TypeSystem.Generic, which files import and never use.
namespace ILRuntime.CLR.TypeSystem.Generic
{
	public static class GenericNamespace
	{
	}
}
