/*
 * All behaviour for FB_SYHFestivalCarnivalReward comes from FBProvider; this class declares
 * nothing extra.
 */
namespace Shark
{
	public class FB_SYHFestivalCarnivalRewardProvider : FBProvider<FB_SYHFestivalCarnivalRewardProvider, FB_SYHFestivalCarnivalReward>
	{
	}
}
