/*
 * All behaviour for FB_ShenWangZhanJiaCsBase comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaCsBaseProvider : FBProvider<FB_ShenWangZhanJiaCsBaseProvider, FB_ShenWangZhanJiaCsBase>
	{
	}
}
