/*
 * An empty subclass naming FBProvider for FB_ShenWangZhanJiaPaintingReward, with itself as the
 * first type argument.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaPaintingRewardProvider : FBProvider<FB_ShenWangZhanJiaPaintingRewardProvider, FB_ShenWangZhanJiaPaintingReward>
	{
	}
}
