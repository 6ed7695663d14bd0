// Stand-in for the namespace Gst.World, which files import and never use.
namespace Gst.World
{
	public static class WorldNamespace
	{
	}
}
