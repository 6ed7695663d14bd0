/*
 * Subclasses FBProvider with itself and FB_TianDaoShengYuanReward as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TianDaoShengYuanRewardProvider : FBProvider<FB_TianDaoShengYuanRewardProvider, FB_TianDaoShengYuanReward>
	{
	}
}
