/*
 * All behaviour for FB_LingBaoQiLing comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LingBaoQiLingProvider : FBProvider<FB_LingBaoQiLingProvider, FB_LingBaoQiLing>
	{
	}
}
