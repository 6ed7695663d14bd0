// Stand-in for the namespace Games.AI, which files import and never use.
namespace Games.AI
{
	public static class AINamespace
	{
	}
}
