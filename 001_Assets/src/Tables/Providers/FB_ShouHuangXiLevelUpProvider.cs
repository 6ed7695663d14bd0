/*
 * All behaviour for FB_ShouHuangXiLevelUp comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShouHuangXiLevelUpProvider : FBProvider<FB_ShouHuangXiLevelUpProvider, FB_ShouHuangXiLevelUp>
	{
	}
}
