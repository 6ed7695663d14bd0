// Stand-in for the namespace Games.MapData, which files import and never use.
namespace Games.MapData
{
	public static class MapDataNamespace
	{
	}
}
