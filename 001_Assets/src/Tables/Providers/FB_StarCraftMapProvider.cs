/*
 * All behaviour for FB_StarCraftMap comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_StarCraftMapProvider : FBProvider<FB_StarCraftMapProvider, FB_StarCraftMap>
	{
	}
}
