// Stand-in for the namespace GameResource, which files import and never use.
namespace GameResource
{
	public static class GameResourceNamespace
	{
	}
}
