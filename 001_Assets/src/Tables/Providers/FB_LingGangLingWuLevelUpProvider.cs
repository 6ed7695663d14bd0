/*
 * All behaviour for FB_LingGangLingWuLevelUp comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_LingGangLingWuLevelUpProvider : FBProvider<FB_LingGangLingWuLevelUpProvider, FB_LingGangLingWuLevelUp>
	{
	}
}
