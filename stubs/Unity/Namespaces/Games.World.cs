// Stand-in for the namespace Games.World, which files import and never use.
namespace Games.World
{
	public static class WorldNamespace
	{
	}
}
