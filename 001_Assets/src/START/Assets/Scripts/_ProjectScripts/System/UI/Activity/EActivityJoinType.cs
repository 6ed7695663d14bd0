// EActivityJoinType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EActivityJoinType
	{
		Type_ChangeJob = 0,
		Type_CompleteMission = 1,
		Type_Level = 2,
		Type_Realm = 3,
	}
}
