// Stand-in for the namespace Games.Gfx, which files import and never use.
namespace Games.Gfx
{
	public static class GfxNamespace
	{
	}
}
