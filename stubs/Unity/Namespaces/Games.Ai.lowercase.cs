// Stand-in for the namespace Games.Ai, which files import and never use.
namespace Games.Ai
{
	public static class AiNamespace
	{
	}
}
