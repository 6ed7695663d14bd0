/*
 * Stores FB_AchievementSubClass rows by id and in add order; no members added.
 */
namespace Shark
{
	public class FB_AchievementSubClassProvider : FBProvider<FB_AchievementSubClassProvider, FB_AchievementSubClass>
	{
	}
}
