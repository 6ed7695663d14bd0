// EFB_CopySceneLimitType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// LadderAskCount is the FB_CopySceneLimit row of the ladder's tries, named after the ladder's scene 55 (Obj_MainPlayer).

namespace Shark
{
	public enum EFB_CopySceneLimitType
	{
		LadderAskCount = 55,
	}
}
