// Stand-in for the namespace Games.Mark, which files import and never use.
namespace Games.Mark
{
	public static class MarkNamespace
	{
	}
}
