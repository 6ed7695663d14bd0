/*
 * All behaviour for FB_ShenWangYouLeChang comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShenWangYouLeChangProvider : FBProvider<FB_ShenWangYouLeChangProvider, FB_ShenWangYouLeChang>
	{
	}
}
