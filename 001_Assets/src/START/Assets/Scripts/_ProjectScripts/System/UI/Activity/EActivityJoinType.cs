// EActivityJoinType: enum, written from its uses in 2 files of the tree.
// Values fixed by the code: the same FB_ActivityBase.JoinLimitType is read by number elsewhere (PopTipActivity and
// TipsBtnItem: 0 level, 1 realm, 2 job change, 3 main mission; KingStartLogic, LevelSealCopySceneEnterPanelLogic and
// Table_CopySceneEnterModel: 0 level, 2 job change), so the members take those numbers.

namespace Games.GlobeDefine
{
	public enum EActivityJoinType
	{
		Type_ChangeJob = 2,
		Type_CompleteMission = 3,
		Type_Level = 0,
		Type_Realm = 1,
	}
}
