/*
 * All behaviour for FB_SevenStartBaseLevelUp comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SevenStartBaseLevelUpProvider : FBProvider<FB_SevenStartBaseLevelUpProvider, FB_SevenStartBaseLevelUp>
	{
	}
}
