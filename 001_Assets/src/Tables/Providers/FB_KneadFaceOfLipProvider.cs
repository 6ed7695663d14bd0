/*
 * All behaviour for FB_KneadFaceOfLip comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_KneadFaceOfLipProvider : FBProvider<FB_KneadFaceOfLipProvider, FB_KneadFaceOfLip>
	{
	}
}
