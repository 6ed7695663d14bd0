// Stand-in for the namespace Framework.ResourcesLoader, which files import and never use.
namespace Framework.ResourcesLoader
{
	public static class ResourcesLoaderNamespace
	{
	}
}
