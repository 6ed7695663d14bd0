// Stand-in for the namespace Common.Structs, which files import and never use.
namespace Common.Structs
{
	public static class StructsNamespace
	{
	}
}
