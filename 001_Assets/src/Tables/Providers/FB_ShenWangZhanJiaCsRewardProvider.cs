/*
 * Closes FBProvider over this class and FB_ShenWangZhanJiaCsReward; its body is empty.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaCsRewardProvider : FBProvider<FB_ShenWangZhanJiaCsRewardProvider, FB_ShenWangZhanJiaCsReward>
	{
	}
}
