/*
 * Closes FBProvider over this class and FB_QQDaTingReward; its body is empty.
 */
namespace Shark
{
	public class FB_QQDaTingRewardProvider : FBProvider<FB_QQDaTingRewardProvider, FB_QQDaTingReward>
	{
	}
}
