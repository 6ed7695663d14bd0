/*
 * All behaviour for FB_LingGangXuLing comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LingGangXuLingProvider : FBProvider<FB_LingGangXuLingProvider, FB_LingGangXuLing>
	{
	}
}
