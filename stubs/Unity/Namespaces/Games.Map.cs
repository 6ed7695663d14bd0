// Stand-in for the namespace Games.Map, which files import and never use.
namespace Games.Map
{
	public static class MapNamespace
	{
	}
}
