/*
 * All behaviour for FB_MaiDianSuit comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MaiDianSuitProvider : FBProvider<FB_MaiDianSuitProvider, FB_MaiDianSuit>
	{
	}
}
