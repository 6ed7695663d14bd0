/*
 * Closes FBProvider over this class and FB_KneadFaceOfPrefab; its body is empty.
 */
namespace Shark
{
	public class FB_KneadFaceOfPrefabProvider : FBProvider<FB_KneadFaceOfPrefabProvider, FB_KneadFaceOfPrefab>
	{
	}
}
