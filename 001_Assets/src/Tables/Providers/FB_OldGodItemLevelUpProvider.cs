/*
 * All behaviour for FB_OldGodItemLevelUp comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_OldGodItemLevelUpProvider : FBProvider<FB_OldGodItemLevelUpProvider, FB_OldGodItemLevelUp>
	{
	}
}
