// Stand-in for the namespace Games.AI_NPC, which files import and never use.
namespace Games.AI_NPC
{
	public static class AI_NPCNamespace
	{
	}
}
