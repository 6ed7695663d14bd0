// TableID: enum, written from its uses in 2 files of the tree.
// DEF_SCENE_MARRYROOM is the wedding hall 116 (SceneConfigLine.SCENE_MARRY, the RunningScene == 116 of XinHunDaJi ...);
// the other members are only ordered (as their names suggest).

namespace Shark
{
	public enum TableID
	{
		DEF_CANNOT_GUILDZHAOJI_WHEN_FLYING = 0,
		DEF_CANNOT_GUILDZHAOJI_WHEN_NO_GUILD = 1,
		DEF_CANNOT_GUILDZHAOJI_WHEN_PLAY_SPECIAL_MATCH = 2,
		DEF_CANNOT_SET_3DVIEW_WHEN_FLYING = 3,
		DEF_GUILDZHAOJI_SUCCESS = 4,
		DEF_SCENE_ARTIFACT_HALL = 5,
		DEF_SCENE_MARRYROOM = 116,
		DEF_SCENE_QUESTION = 7,
		DEF_SCENE_SKY = 8,
	}
}
