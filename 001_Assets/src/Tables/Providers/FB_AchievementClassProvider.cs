/*
 * Holds FB_AchievementClass rows; GetDataById returns null for an id not loaded.
 */
namespace Shark
{
	public class FB_AchievementClassProvider : FBProvider<FB_AchievementClassProvider, FB_AchievementClass>
	{
	}
}
