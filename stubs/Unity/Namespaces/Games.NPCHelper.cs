// Stand-in for the namespace Games.NPCHelper, which files import and never use.
namespace Games.NPCHelper
{
	public static class NPCHelperNamespace
	{
	}
}
