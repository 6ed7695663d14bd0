/*
 * All behaviour for FB_SYHJuBaoFuDaiReward comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SYHJuBaoFuDaiRewardProvider : FBProvider<FB_SYHJuBaoFuDaiRewardProvider, FB_SYHJuBaoFuDaiReward>
	{
	}
}
