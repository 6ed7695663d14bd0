/*
 * An empty subclass naming FBProvider for FB_ShenWangZhanJiaMakeLevelUp, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaMakeLevelUpProvider : FBProvider<FB_ShenWangZhanJiaMakeLevelUpProvider, FB_ShenWangZhanJiaMakeLevelUp>
	{
	}
}
