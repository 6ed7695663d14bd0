// ELeaveCopySceneEventType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum ELeaveCopySceneEventType
	{
		Activity = 0,
		Type_TianJiaoZhan = 1,
	}
}
