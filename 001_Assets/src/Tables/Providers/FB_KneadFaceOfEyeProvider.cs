/*
 * An empty subclass naming FBProvider for FB_KneadFaceOfEye, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_KneadFaceOfEyeProvider : FBProvider<FB_KneadFaceOfEyeProvider, FB_KneadFaceOfEye>
	{
	}
}
