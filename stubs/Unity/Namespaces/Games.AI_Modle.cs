// Stand-in for the namespace Games.AI_Modle, which files import and never use.
namespace Games.AI_Modle
{
	public static class AI_ModleNamespace
	{
	}
}
