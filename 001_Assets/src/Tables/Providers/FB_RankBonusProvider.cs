/*
 * All behaviour for FB_RankBonus comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RankBonusProvider : FBProvider<FB_RankBonusProvider, FB_RankBonus>
	{
	}
}
