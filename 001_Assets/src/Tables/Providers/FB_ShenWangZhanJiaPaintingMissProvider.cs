/*
 * All behaviour for FB_ShenWangZhanJiaPaintingMiss comes from FBProvider; this class declares
 * nothing extra.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaPaintingMissProvider : FBProvider<FB_ShenWangZhanJiaPaintingMissProvider, FB_ShenWangZhanJiaPaintingMiss>
	{
	}
}
