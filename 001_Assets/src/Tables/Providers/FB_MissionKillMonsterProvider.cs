/*
 * All behaviour for FB_MissionKillMonster comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_MissionKillMonsterProvider : FBProvider<FB_MissionKillMonsterProvider, FB_MissionKillMonster>
	{
	}
}
