/*
 * FB_AchievementJump rows live in Instance; a repeated id keeps the later row.
 */
namespace Shark
{
	public class FB_AchievementJumpProvider : FBProvider<FB_AchievementJumpProvider, FB_AchievementJump>
	{
	}
}
