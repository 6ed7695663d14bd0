/*
 * Closes FBProvider over this class and FB_QQDaWanKaReward; it adds no members of its own.
 */
namespace Shark
{
	public class FB_QQDaWanKaRewardProvider : FBProvider<FB_QQDaWanKaRewardProvider, FB_QQDaWanKaReward>
	{
	}
}
