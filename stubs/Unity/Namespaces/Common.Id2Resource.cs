// Stand-in for the namespace Common.Id2Resource, which files import and never use.
namespace Common.Id2Resource
{
	public static class Id2ResourceNamespace
	{
	}
}
