// ESceneClassType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneClassType
	{
		ESCENECLASS_COUPLE = 3, // FB_SceneClass.Type: 0 is the city (Obj_MainPlayer), 1 a copy, 2 a battle scene (ChatTool, LevelSealCopySceneEnterPanelLogic)
		SCT_Copy = 1,
	}
}
