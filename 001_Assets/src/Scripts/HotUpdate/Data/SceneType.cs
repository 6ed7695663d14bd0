// SceneType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// They are FB_SceneClass types: TYPE_COPYSCENE the copy scenes' (1); Battle a type of its own, clear of the field
// scenes' 0 (the world boss's go button stays in a battle scene, not in the field: WorldBossData.GotoBossScene).

namespace Shark
{
	public enum SceneType
	{
		Battle = 8,
		TYPE_COPYSCENE = 1,
	}
}
