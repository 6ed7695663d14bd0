/*
 * Stores FB_ActivityAncientSealProessReward rows; unknown ids make GetDataById return null.
 */
namespace Shark
{
	public class FB_ActivityAncientSealProessRewardProvider : FBProvider<FB_ActivityAncientSealProessRewardProvider, FB_ActivityAncientSealProessReward>
	{
	}
}
