/*
 * Singleton store of FB_AchievementBase rows, inheriting all lookup and loading from FBProvider.
 */
namespace Shark
{
	public class FB_AchievementBaseProvider : FBProvider<FB_AchievementBaseProvider, FB_AchievementBase>
	{
	}
}
