// Stand-in for the namespace Games.Render, which files import and never use.
namespace Games.Render
{
	public static class RenderNamespace
	{
	}
}
