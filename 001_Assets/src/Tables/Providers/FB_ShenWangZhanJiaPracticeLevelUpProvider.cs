/*
 * All behaviour for FB_ShenWangZhanJiaPracticeLevelUp comes from FBProvider; this class declares
 * nothing extra.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaPracticeLevelUpProvider : FBProvider<FB_ShenWangZhanJiaPracticeLevelUpProvider, FB_ShenWangZhanJiaPracticeLevelUp>
	{
	}
}
