// Stand-in for the namespace Games.FullMap, which files import and never use.
namespace Games.FullMap
{
	public static class FullMapNamespace
	{
	}
}
