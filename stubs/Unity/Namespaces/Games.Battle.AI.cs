// Stand-in for the namespace Games.Battle.AI, which files import and never use.
namespace Games.Battle.AI
{
	public static class AINamespace
	{
	}
}
