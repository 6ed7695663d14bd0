/*
 * An empty subclass naming FBProvider for FB_LuckyRollDailyMissions, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_LuckyRollDailyMissionsProvider : FBProvider<FB_LuckyRollDailyMissionsProvider, FB_LuckyRollDailyMissions>
	{
	}
}
