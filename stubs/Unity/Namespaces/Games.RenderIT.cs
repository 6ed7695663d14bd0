// Stand-in for the namespace Games.RenderIT, which files import and never use.
namespace Games.RenderIT
{
	public static class RenderITNamespace
	{
	}
}
