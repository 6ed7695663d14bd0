// Stand-in for the namespace Games.Mission, which files import and never use.
namespace Games.Mission
{
	public static class MissionNamespace
	{
	}
}
