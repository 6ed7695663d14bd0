/*
 * All behaviour for FB_MergeRankReward comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MergeRankRewardProvider : FBProvider<FB_MergeRankRewardProvider, FB_MergeRankReward>
	{
	}
}
