// ESceneCalssType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneCalssType
	{
		Activity = 2, // EnterModelPanelLogic.JugleGotoCopyScene tells an activity scene (tip 24021) by FB_SceneClass.Type 2
	}
}
