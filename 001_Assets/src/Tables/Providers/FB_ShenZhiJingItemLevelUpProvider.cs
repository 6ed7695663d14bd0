/*
 * Closes FBProvider over this class and FB_ShenZhiJingItemLevelUp; its body is empty.
 */
namespace Shark
{
	public class FB_ShenZhiJingItemLevelUpProvider : FBProvider<FB_ShenZhiJingItemLevelUpProvider, FB_ShenZhiJingItemLevelUp>
	{
	}
}
