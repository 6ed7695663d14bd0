// Stand-in for the namespace ILRuntime.CLR.TypeSystem, which files import and never use.
namespace ILRuntime.CLR.TypeSystem
{
	public static class TypeSystemNamespace
	{
	}
}
