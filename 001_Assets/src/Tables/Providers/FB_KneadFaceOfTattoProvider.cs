/*
 * An empty subclass naming FBProvider for FB_KneadFaceOfTatto, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_KneadFaceOfTattoProvider : FBProvider<FB_KneadFaceOfTattoProvider, FB_KneadFaceOfTatto>
	{
	}
}
