// Stand-in for the namespace ILRuntimeWrap, which files import and never use.
namespace ILRuntimeWrap
{
	public static class ILRuntimeWrapNamespace
	{
	}
}
