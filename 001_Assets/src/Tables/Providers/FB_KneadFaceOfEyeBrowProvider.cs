/*
 * Closes FBProvider over this class and FB_KneadFaceOfEyeBrow; it adds no members of its own.
 */
namespace Shark
{
	public class FB_KneadFaceOfEyeBrowProvider : FBProvider<FB_KneadFaceOfEyeBrowProvider, FB_KneadFaceOfEyeBrow>
	{
	}
}
