// Stand-in for the namespace Games.ResourcesManager, which files import and never use.
namespace Games.ResourcesManager
{
	public static class ResourcesManagerNamespace
	{
	}
}
