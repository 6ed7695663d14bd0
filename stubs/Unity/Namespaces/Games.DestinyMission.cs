// Stand-in for the namespace Games.DestinyMission, which files import and never use.
namespace Games.DestinyMission
{
	public static class DestinyMissionNamespace
	{
	}
}
