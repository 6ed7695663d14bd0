// SceneConfigLine: enum, written from its uses in 1 file of the tree.
// SCENE_MARRY is the wedding hall, 116: XinHunDaJi, the mini-map, the mission tracker and the item handlers check
// RunningScene == 116 for it. SCENE_FLYORROAD is fixed by nothing.

namespace Games.GlobeDefine
{
	public enum SceneConfigLine
	{
		SCENE_FLYORROAD = 0,
		SCENE_MARRY = 116,
	}
}
