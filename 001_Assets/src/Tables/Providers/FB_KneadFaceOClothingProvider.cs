/*
 * All behaviour for FB_KneadFaceOClothing comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_KneadFaceOClothingProvider : FBProvider<FB_KneadFaceOClothingProvider, FB_KneadFaceOClothing>
	{
	}
}
