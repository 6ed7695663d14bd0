/*
 * An empty subclass naming FBProvider for FB_ShenZhuangLevelUp, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenZhuangLevelUpProvider : FBProvider<FB_ShenZhuangLevelUpProvider, FB_ShenZhuangLevelUp>
	{
	}
}
