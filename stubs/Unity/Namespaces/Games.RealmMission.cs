// Stand-in for the namespace Games.RealmMission, which files import and never use.
namespace Games.RealmMission
{
	public static class RealmMissionNamespace
	{
	}
}
