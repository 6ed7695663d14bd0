// Stand-in for the namespace Games.Figure, which files import and never use.
namespace Games.Figure
{
	public static class FigureNamespace
	{
	}
}
