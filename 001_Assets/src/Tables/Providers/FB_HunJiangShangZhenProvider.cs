/*
 * FB_HunJiangShangZhen store; ListData keeps insertion order.
 */
namespace Shark
{
	public class FB_HunJiangShangZhenProvider : FBProvider<FB_HunJiangShangZhenProvider, FB_HunJiangShangZhen>
	{
	}
}
