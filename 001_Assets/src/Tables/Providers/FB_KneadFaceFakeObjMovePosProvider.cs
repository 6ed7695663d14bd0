/*
 * An empty subclass naming FBProvider for FB_KneadFaceFakeObjMovePos, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_KneadFaceFakeObjMovePosProvider : FBProvider<FB_KneadFaceFakeObjMovePosProvider, FB_KneadFaceFakeObjMovePos>
	{
	}
}
