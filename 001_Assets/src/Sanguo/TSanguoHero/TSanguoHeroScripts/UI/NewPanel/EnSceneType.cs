// EnSceneType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// CopyScene is FB_SceneClass's type of the copy scenes (1), clear of the field scenes' 0; XinShou a scene id no row has.

namespace Shark
{
	public enum EnSceneType
	{
		CopyScene = 1,
		XinShou = 2,
	}
}
