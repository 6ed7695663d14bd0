// Stand-in for the namespace Resource, which files import and never use.
namespace Resource
{
	public static class ResourceNamespace
	{
	}
}
