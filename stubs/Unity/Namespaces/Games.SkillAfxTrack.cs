// Stand-in for the namespace Games.SkillAfxTrack, which files import and never use.
namespace Games.SkillAfxTrack
{
	public static class SkillAfxTrackNamespace
	{
	}
}
