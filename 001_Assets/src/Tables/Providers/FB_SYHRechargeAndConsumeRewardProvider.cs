/*
 * An empty subclass naming FBProvider for FB_SYHRechargeAndConsumeReward, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_SYHRechargeAndConsumeRewardProvider : FBProvider<FB_SYHRechargeAndConsumeRewardProvider, FB_SYHRechargeAndConsumeReward>
	{
	}
}
