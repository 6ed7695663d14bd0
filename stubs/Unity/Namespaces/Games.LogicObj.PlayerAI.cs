// Stand-in for the namespace Games.LogicObj.PlayerAI, which files import and never use.
namespace Games.LogicObj.PlayerAI
{
	public static class PlayerAINamespace
	{
	}
}
